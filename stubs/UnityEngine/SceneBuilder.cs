// Part of the Unity stand-in: does a scene's part for the start example and the tests. It creates a
// component on a new GameObject and fills its null Inspector references (public or [SerializeField]
// fields of Unity object types, and the [Serializable] classes holding them) with new blank objects,
// parented under it and created inactive, as popups wait in a scene, unless the caller asks otherwise.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class SceneBuilder
    {
        /// <summary>Creates T on a new GameObject, fills its references, then activates it (Awake, OnEnable) if asked.</summary>
        public static T Create<T>(string name = null, bool active = true, Transform parent = null, bool activeChildren = false) where T : Component
        {
            var go = new GameObject(name ?? typeof(T).Name);
            go.SetActive(false);
            if (parent != null) go.transform.SetParent(parent, false);
            T c = go.AddComponent<T>();
            Fill(c, go.transform, activeChildren, 0);
            if (active) go.SetActive(true);
            return c;
        }

        /// <summary>Fills the null references of an existing component (or [Serializable] object) as Create does.</summary>
        public static void Fill(object target, Transform under, bool activeChildren = false) => Fill(target, under, activeChildren, 0);

        const int MaxDepth = 3;

        static void Fill(object target, Transform under, bool activeChildren, int depth)
        {
            for (Type t = target.GetType(); t != null && t.Assembly != typeof(Object).Assembly && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
                    object value = f.GetValue(target);
                    Type ft = f.FieldType;
                    if (value != null && !(value is Object o && !o)) continue;
                    if (ft == typeof(string)) f.SetValue(target, "");
                    else if (ft.IsArray && Inspectable(ft.GetElementType())) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && Inspectable(ft.GetGenericArguments()[0])) f.SetValue(target, Activator.CreateInstance(ft));
                    else if (depth < MaxDepth) f.SetValue(target, Make(ft, f.Name, under, activeChildren, depth));
                }
            }
        }

        static bool Inspectable(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsValueType || t.IsSerializable;

        static object Make(Type type, string name, Transform under, bool activeChildren, int depth)
        {
            if (type.IsAbstract || type.IsInterface || type.IsGenericTypeDefinition) return null;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var go = new GameObject(name);
                go.SetActive(false);
                go.transform.SetParent(under, false);
                object made = go;
                if (typeof(Transform).IsAssignableFrom(type)) made = go.transform;
                else if (type != typeof(GameObject))
                {
                    made = go.AddComponent(type);
                    if (type.Assembly != typeof(Object).Assembly) Fill(made, go.transform, activeChildren, depth + 1);
                }
                if (activeChildren) go.SetActive(true);
                return made;
            }
            if (typeof(Object).IsAssignableFrom(type)) return Activator.CreateInstance(type, true);
            if (type.IsClass && type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type) && !typeof(IEnumerable).IsAssignableFrom(type))
            {
                object made = Activator.CreateInstance(type, true);
                Fill(made, under, activeChildren, depth + 1);
                return made;
            }
            return null;
        }
    }
}
