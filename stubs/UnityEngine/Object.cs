// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// MonoBehaviour). The engine itself cannot be had here; this keeps only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unity's object model is kept in memory here, and every component is registered with
    /// PlayerLoop the moment it is attached.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        string objectName = "";
        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>Clones a GameObject with its children and components; references that pointed
        /// inside the original point at the matching clone.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyHierarchy(source, null, map);
            foreach (var pair in map)
                if (pair.Value is Component c)
                    for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object clone))
                                f.SetValue(c, clone);
            return original is GameObject ? copy as T : map[original] as T;
        }

        static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            copy.active = source.active;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.SetParent(parent);
            foreach (Component c in source.components)
                if (!(c is Transform))
                    map[c] = copy.Attach(c.Copy());
            foreach (Transform child in source.transform.children.ToArray())
                CopyHierarchy(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>
        /// The body is empty here; Unity keeps the target alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // This finds components on inactive objects too, in the order they were attached, and
            // never finds GameObjects; Unity's call skips inactive objects.
            return PlayerLoop.components.OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal bool active;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            active = true;
            transform = (Transform)Attach(new Transform());
        }

        public bool activeSelf { get { return active; } }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            active = value;
            PlayerLoop.Show((value ? "show " : "hide ") + name);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return null;
        }

        public T GetComponentInChildren<T>() where T : class
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                found = found ?? child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        public Component AddComponent(Type componentType)
        {
            return Attach((Component)Activator.CreateInstance(componentType));
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            PlayerLoop.Register(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

        internal virtual Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.Start(this, routine); }

        public void StopCoroutine(IEnumerator routine) { PlayerLoop.Stop(this, routine); }

        public void StopAllCoroutines() { PlayerLoop.Stop(this, null); }
    }
}
