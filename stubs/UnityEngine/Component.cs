// Stands in for Unity's Component, Behaviour and MonoBehaviour: component lookups, enabled, coroutines
// (StartCoroutine by enumerator or by name, StopCoroutine) and Invoke by method name.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObjectRef;
        public GameObject gameObject => gameObjectRef;
        public Transform transform => gameObjectRef?.transform;
        public override string name { get => gameObjectRef?.name; set { if (gameObjectRef != null) gameObjectRef.name = value; } }
        public T GetComponent<T>() => gameObjectRef.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => gameObjectRef.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>() => gameObjectRef.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObjectRef.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObjectRef.GetComponentInParent<T>();
        public void SendMessage(string methodName) => gameObjectRef.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => gameObjectRef.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        internal bool enabledValue = true;
        internal bool awoken, started, enabledCalled;
        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                if (gameObjectRef == null || !gameObjectRef.activeInHierarchy) return;
                if (value) EngineHost.Activate(this);
                else EngineHost.Disable(this);
            }
        }
        public bool isActiveAndEnabled => enabledValue && gameObjectRef != null && gameObjectRef.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => EngineHost.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = FindMethod(methodName);
            if (m == null) { Debug.LogError("StartCoroutine: " + GetType().Name + " has no method " + methodName); return null; }
            return EngineHost.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
        }
        public void StopCoroutine(Coroutine routine) => EngineHost.StopCoroutine(this, routine);
        public void StopCoroutine(string methodName) => EngineHost.StopCoroutine(this, methodName);

        public void Invoke(string methodName, float time) => EngineHost.AddInvoke(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => EngineHost.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => EngineHost.CancelInvoke(this, null);
        public void CancelInvoke(string methodName) => EngineHost.CancelInvoke(this, methodName);
        public bool IsInvoking(string methodName) => EngineHost.IsInvoking(this, methodName);

        static readonly System.Collections.Generic.Dictionary<(Type, string), MethodInfo> methods = new System.Collections.Generic.Dictionary<(Type, string), MethodInfo>();

        internal MethodInfo FindMethod(string methodName)
        {
            if (methods.TryGetValue((GetType(), methodName), out var found)) return found;
            for (Type t = GetType(); t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == methodName).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return methods[(GetType(), methodName)] = found;
        }

        /// <summary>Calls a message method (Awake, Update, an Invoke target) if the type has one; a coroutine result is started.</summary>
        internal void CallByName(string methodName, object arg = null)
        {
            MethodInfo m = FindMethod(methodName);
            if (m == null) return;
            object result;
            try { result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return; }
            // Here any message method that returns an IEnumerator starts a coroutine, Update
            // included. Unity runs Start and some other messages as coroutines, but it refuses an
            // Update coroutine and logs an error.
            if (result is IEnumerator routine && gameObjectRef.activeInHierarchy) EngineHost.StartCoroutine(this, routine, null);
        }
    }
}
