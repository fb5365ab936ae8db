// Stand-in for UnityEngine.GameObject: components, activity, tags, Find, SendMessage; a name no scene made is found as a blank placeholder that Unity's null check sees as missing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        /// <summary>Made on demand for a name that no scene builder made, outside the scene: components asked of it are added blank, never run, and it and they compare equal to null.</summary>
        internal bool isPlaceholder;
        static readonly Dictionary<string, GameObject> placeholders = new Dictionary<string, GameObject>();
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;

        public GameObject(string name) : this(name, false) { EngineLoop.Register(this); }

        internal GameObject(string name, bool unregistered)
        {
            this.name = name;
            var t = new Transform();
            t.gameObject = this;
            components.Add(t);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        internal override bool missing { get { return destroyed || isPlaceholder; } }

        internal static void ForgetPlaceholders() { placeholders.Clear(); }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) EngineLoop.ActivityChanged(this, !was);
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (FindComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            EngineLoop.SerializedDefaults(c);
            components.Add(c);
            EngineLoop.Added(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component FindComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public Component GetComponent(Type type)
        {
            Component c = FindComponent(type);
            if (c == null && isPlaceholder && !type.IsAbstract && typeof(Component).IsAssignableFrom(type)) c = AddComponent(type);
            return c;
        }

        public Component GetComponent(string type)
        {
            Type t = EngineLoop.TypeByName(type);
            return t == null ? null : GetComponent(t);
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component[] GetComponents(Type type) { return components.Where(type.IsInstanceOfType).ToArray(); }

        public Component GetComponentInChildren(Type type)
        {
            Component c = SearchChildren(type);
            if (c == null && isPlaceholder) c = GetComponent(type);
            return c;
        }

        Component SearchChildren(Type type)
        {
            if (!activeInHierarchy) return null;
            Component c = FindComponent(type);
            if (c != null) return c;
            foreach (Transform child in transform.children)
                if ((c = child.gameObject.SearchChildren(type)) != null) return c;
            return null;
        }

        public T GetComponentInChildren<T>() where T : Component { return (T)GetComponentInChildren(typeof(T)); }

        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var found = new List<Component>();
            CollectChildren(type, includeInactive, found);
            return found.ToArray();
        }

        void CollectChildren(Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !activeInHierarchy) return;
            found.AddRange(components.Where(type.IsInstanceOfType));
            foreach (Transform child in transform.children) child.gameObject.CollectChildren(type, includeInactive, found);
        }

        public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren(typeof(T)).Cast<T>().ToArray(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        }

        /// <summary>The active object of that name (or "a/b" path); a name that no active object has gets a blank placeholder, null to Unity's check.</summary>
        public static GameObject Find(string name)
        {
            GameObject found = FindActive(name);
            if (found != null) return found;
            if (!placeholders.TryGetValue(name, out found))
                placeholders[name] = found = new GameObject(name.Trim('/').Split('/').Last(), true) { isPlaceholder = true };
            return found;
        }

        /// <summary>Find without placeholders: the active object of that name or path, or null.</summary>
        public static GameObject FindActive(string name)
        {
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in EngineLoop.Live())
            {
                if (go.name != parts[0] || !go.activeInHierarchy) continue;
                Transform t = parts.Length == 1 ? go.transform : go.transform.Find(string.Join("/", parts.Skip(1)));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

        /// <summary>
        /// Any tag string is accepted here: a tag that no active object carries gives an empty
        /// array, and so null from FindWithTag and FindGameObjectWithTag. Unity instead throws a
        /// UnityException for a tag that is not defined in the project.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return EngineLoop.Live().Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!EngineLoop.Deliver(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }
}
