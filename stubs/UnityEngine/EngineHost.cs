// Stands in for the Unity player loop. The host (the start example) or a test drives it: Step advances the
// simulated clock by a delta and runs one frame (Start, Update, coroutines, Invoke, tweens, LateUpdate,
// OnGUI, end-of-frame coroutines, Destroy and a scene switch asked for during the frame); Pause sends the app
// to the background and back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class EngineHost
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string name, float due, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
        static readonly List<(Object obj, float due)> destroyQueue = new List<(Object, float)>();
        static readonly List<Action> frameHooks = new List<Action>();
        static readonly List<Action> resetHooks = new List<Action>();
        static (int index, AsyncOperation op)? pendingScene;

        /// <summary>Every scene the game asked for, in order, by build index.</summary>
        public static readonly List<int> ScenesRequested = new List<int>();
        /// <summary>Every Debug line, as "Log: text", "Warning: text", "Error: text" or "Exception: text".</summary>
        public static readonly List<string> Logs = new List<string>();
        public static event Action<string> LogWritten;
        /// <summary>Game hosts the code names (keys) mapped to this machine's addresses (values) for WWW and UnityWebRequest.</summary>
        public static readonly Dictionary<string, string> HostMap = new Dictionary<string, string>();
        /// <summary>What the device reports (platform, device id, internet).</summary>
        public static DeviceSettings Device = new DeviceSettings();

        /// <summary>Destroys every object and clears time, coroutines, invokes and the scene record; plug-in stand-ins reset too.</summary>
        public static void Reset()
        {
            foreach (var go in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
            objects.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); ScenesRequested.Clear(); Logs.Clear();
            pendingScene = null;
            GUI.pressed = null;
            Device = new DeviceSettings();
            Resources.registered.Clear();
            Application.OpenedUrls.Clear();
            AudioListener.volume = 1f;
            Time.timeScale = 1f; Time.time = 0; Time.unscaledTime = 0; Time.frameCount = 0; Time.deltaTime = 0; Time.unscaledDeltaTime = 0;
            foreach (var hook in resetHooks.ToList()) hook();
        }

        /// <summary>Points Application.dataPath, persistentDataPath and the PlayerPrefs file at the host's folders.</summary>
        public static void SetPaths(string dataPath, string persistentDataPath)
        {
            Directory.CreateDirectory(dataPath);
            Directory.CreateDirectory(persistentDataPath);
            Application.dataPathValue = dataPath;
            Application.persistentDataPathValue = persistentDataPath;
            PlayerPrefs.Load(Path.Combine(persistentDataPath, "PlayerPrefs.json"));
        }

        /// <summary>A prefab: a GameObject outside the scene (no Awake, Update or Find) that Instantiate copies.</summary>
        public static GameObject CreatePrefab(string name) => new GameObject(name, false);

        /// <summary>What Resources.Load gives for that path, as the game's Resources folder would hold it.</summary>
        public static void AddResource(string path, Object asset) => Resources.registered[path] = asset;

        /// <summary>Lets a plug-in stand-in advance once a frame (tweens) and clear itself on Reset.</summary>
        internal static void AddFrameHook(Action everyFrame, Action onReset)
        {
            frameHooks.Add(everyFrame);
            if (onReset != null) resetHooks.Add(onReset);
        }

        /// <summary>
        /// A frame here runs no FixedUpdate and no physics step, which Unity's player loop does.
        /// </summary>
        public static void Step(float deltaTime = 1f / 30f)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = deltaTime;
            Time.unscaledTime += deltaTime;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;

            var live = Behaviours();
            foreach (var b in live) if (!b.started && b.isActiveAndEnabled) { b.started = true; b.CallByName("Start"); }
            foreach (var b in live) if (b.started && b.isActiveAndEnabled) b.CallByName("Update");
            RunCoroutines(false);
            foreach (var inv in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(inv);
                if (!inv.owner) continue;
                if (inv.repeat > 0) invokes.Add((inv.owner, inv.name, inv.due + inv.repeat, inv.repeat));
                inv.owner.CallByName(inv.name);
            }
            foreach (var hook in frameHooks.ToList()) hook();
            // OnGUI is called once per frame here. Unity calls it at least twice per frame (a
            // Layout event and a Repaint event), plus once more for each input event.
            foreach (string message in new[] { "LateUpdate", "OnGUI" })
                foreach (var b in Behaviours()) if (b.started && b.isActiveAndEnabled) b.CallByName(message);
            GUI.pressed = null;
            RunCoroutines(true);
            // Objects queued by Destroy are removed only after the end-of-frame coroutines, so
            // those coroutines still find them. Unity destroys them after the update loop and
            // before rendering, which is before WaitForEndOfFrame resumes.
            foreach (var d in destroyQueue.Where(d => d.due <= Time.time).ToList()) { destroyQueue.Remove(d); DestroyNow(d.obj); }
            SwitchScene();
        }

        /// <summary>The app goes to the background (true) or comes back (false): OnApplicationPause on every active behaviour.</summary>
        public static void Pause(bool paused)
        {
            foreach (var b in Behaviours()) if (b.isActiveAndEnabled) b.CallByName("OnApplicationPause", paused);
        }

        /// <summary>Steps frames of deltaTime until the given simulated (unscaled) seconds have passed.</summary>
        public static void Run(float seconds, float deltaTime)
        {
            float end = Time.unscaledTime + seconds - deltaTime / 2;
            while (Time.unscaledTime < end) Step(deltaTime);
        }

        /// <summary>Steps frames until the condition holds or maxSeconds (unscaled) pass; returns whether it held.</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds, float deltaTime)
        {
            float end = Time.unscaledTime + maxSeconds;
            while (!condition())
            {
                if (Time.unscaledTime >= end) return false;
                Step(deltaTime);
            }
            return true;
        }

        internal static IEnumerable<GameObject> SceneObjects() => objects.Where(g => !g.destroyed).ToList();

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in objects.ToList())
                if (go.activeInHierarchy) list.AddRange(go.components.OfType<MonoBehaviour>().Where(b => b.enabled && !b.destroyed));
            return list;
        }

        internal static void Register(GameObject go)
        {
            go.isAsset = false;
            if (!objects.Contains(go)) objects.Add(go);
            foreach (Transform c in go.transform.Children) Register(c.gameObject);
        }

        internal static void Activate(Component c)
        {
            if (!(c is Behaviour b) || c.destroyed) return;
            if (!b.awoken)
            {
                b.awoken = true;
                (b as MonoBehaviour)?.CallByName("Awake");
            }
            if (b.enabled && !b.enabledCalled && b.gameObject.activeInHierarchy)
            {
                b.enabledCalled = true;
                (b as MonoBehaviour)?.CallByName("OnEnable");
            }
        }

        internal static void Disable(Behaviour b)
        {
            if (!b.enabledCalled) return;
            b.enabledCalled = false;
            (b as MonoBehaviour)?.CallByName("OnDisable");
        }

        /// <summary>Called before a GameObject leaves the active hierarchy: OnDisable, and its coroutines stop.</summary>
        internal static void Deactivate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components.OfType<Behaviour>().ToList())
            {
                Disable(c);
                if (c is MonoBehaviour m) StopAllCoroutines(m);
            }
            foreach (Transform child in go.transform.Children.ToList()) Deactivate(child.gameObject);
        }

        internal static void QueueDestroy(Object obj, float t)
        {
            // A prefab made by CreatePrefab is destroyed at once here. Unity does not let Destroy
            // remove an asset and logs an error instead.
            if (obj is GameObject g && g.isAsset) { DestroyNow(obj); return; }
            destroyQueue.Add((obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                foreach (Transform child in go.transform.Children.ToList()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToList()) DestroyComponent(c);
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                // Here destroying a Transform destroys its whole GameObject. Unity refuses to
                // destroy a Transform and logs an error that says to destroy the GameObject
                // instead.
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                if (c is Behaviour b && b.gameObject.activeInHierarchy) Disable(b);
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour m)
            {
                StopAllCoroutines(m);
                invokes.RemoveAll(i => i.owner == m);
                if (m.awoken) m.CallByName("OnDestroy");
            }
            c.destroyed = true;
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("StartCoroutine: " + owner.name + " is inactive, so the coroutine does not start");
                return null;
            }
            var co = new Coroutine { owner = owner, methodName = name, routine = routine };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutine(MonoBehaviour owner, Coroutine co) { if (co != null) Finish(co); }
        internal static void StopCoroutine(MonoBehaviour owner, string name) { foreach (var co in coroutines.Where(c => c.owner == owner && c.methodName == name).ToList()) Finish(co); }
        internal static void StopAllCoroutines(MonoBehaviour owner) { foreach (var co in coroutines.Where(c => c.owner == owner).ToList()) Finish(co); }

        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToList())
            {
                if (co.done || (co.waitFor is WaitForEndOfFrame) != endOfFrame) continue;
                if (Ready(co)) Advance(co);
            }
        }

        static bool Ready(Coroutine co)
        {
            switch (co.waitFor)
            {
                case WaitForSeconds _: return Time.time >= co.resumeAt;
                case AsyncOperation op: return op.isDone;
                case CustomYieldInstruction c: return !c.keepWaiting;
                case WaitForEndOfFrame _: return true;
                // A yielded Coroutine also falls into this case, so the caller resumes on the next
                // frame. Unity waits until the yielded coroutine has finished.
                default: return Time.frameCount > co.yieldedFrame;
            }
        }

        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                bool moved;
                try { moved = co.routine.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(co); return; }
                if (!moved) { Finish(co); return; }
                object current = co.routine.Current;
                co.waitFor = current;
                co.yieldedFrame = Time.frameCount;
                if (current is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                if (current is CustomYieldInstruction c && !c.keepWaiting) continue;
                return;
            }
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float repeat) => invokes.Add((owner, name, Time.time + time, repeat));
        internal static void CancelInvoke(MonoBehaviour owner, string name) => invokes.RemoveAll(i => i.owner == owner && (name == null || i.name == name));
        internal static bool IsInvoking(MonoBehaviour owner, string name) => invokes.Any(i => i.owner == owner && (name == null || i.name == name));

        // ---- scenes ----
        internal static void RequestScene(int index, AsyncOperation op)
        {
            ScenesRequested.Add(index);
            Debug.Log("Scene asked for: " + index);
            pendingScene = (index, op);
        }

        static void SwitchScene()
        {
            if (pendingScene == null) return;
            var op = pendingScene.Value.op;
            if (op != null && !op.allowSceneActivation) return;
            pendingScene = null;
            // Switching scenes here only unloads: root objects not kept on load are destroyed, and
            // no object of the requested scene is created, as a Unity scene load would do.
            foreach (var go in objects.Where(g => g.transform.parent == null && !g.keptOnLoad).ToList()) DestroyNow(go);
            op?.Complete();
        }

        internal static void Write(string line)
        {
            Logs.Add(line);
            LogWritten?.Invoke(line);
        }
    }
}
