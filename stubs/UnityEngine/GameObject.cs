// Stands in for Unity's UnityEngine.GameObject: components, activation (activeSelf / activeInHierarchy with
// Awake, OnEnable and OnDisable in Unity's order) and GameObject.Find over live objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keptOnLoad;
        /// <summary>A prefab or other asset: it is not in the scene, gets no Awake, Update or Find.</summary>
        internal bool isAsset;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool register)
        {
            this.name = name;
            // Every GameObject here gets a RectTransform as its first component, and transform
            // returns it; in Unity a GameObject made in code gets a plain Transform, and it
            // becomes a RectTransform only when a UI component needs one.
            Attach(new RectTransform());
            if (register) EngineHost.Register(this);
            else isAsset = true;
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => !destroyed && !isAsset && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal void Attach(Component c)
        {
            c.gameObjectRef = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (activeInHierarchy) EngineHost.Activate(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }
        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy && !go.isAsset) return;
            found.AddRange(go.components.Where(c => !c.destroyed).OfType<T>());
            foreach (Transform child in go.transform.Children) Collect(child.gameObject, includeInactive, found);
        }
        /// <summary>
        /// This walks up from the object itself through every parent, whether active or not;
        /// Unity's GetComponentInParent without includeInactive returns only components on active
        /// objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public void SetActive(bool value)
        {
            if (destroyed || activeSelfValue == value) return;
            bool wasActive = activeInHierarchy;
            if (!value && wasActive) EngineHost.Deactivate(this);
            activeSelfValue = value;
            if (value && activeInHierarchy) RunActivation();
        }

        /// <summary>Awake and OnEnable for this object and its active children, as Unity does when they become active.</summary>
        internal void RunActivation()
        {
            if (!activeInHierarchy) return;
            foreach (var c in components.ToList()) if (!c.destroyed && c.gameObject == this) EngineHost.Activate(c);
            foreach (Transform child in transform.Children.ToList())
                if (child.gameObject.activeSelf) child.gameObject.RunActivation();
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null);
        public void SendMessage(string methodName, object value)
        {
            foreach (var c in components.OfType<MonoBehaviour>().ToList()) c.CallByName(methodName, value);
        }

        /// <summary>An active object with that name (the game passes plain names, no paths).</summary>
        public static GameObject Find(string name) => EngineHost.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }
}
