// Stand-in for UnityEngine.Object: names, Unity's null comparison, Destroy, Instantiate, DontDestroyOnLoad, FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        readonly int instanceId = ++nextId;
        string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public int GetInstanceID() { return instanceId; }

        /// <summary>Gone as Unity sees it: destroyed, or a placeholder for what no scene holds.</summary>
        internal virtual bool missing { get { return destroyed; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.missing; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && missing; }

        public override int GetHashCode() { return instanceId; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineLoop.ScheduleDestroy(obj, Time.time + t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // Unity applies this only to root objects and just logs a warning for a child; this
            // stub marks the child's root instead, so the whole hierarchy survives a scene load.
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in EngineLoop.Live())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) found.Add(c);
            }
            // As Unity's, the array is of the type asked for, so a cast to GameObject[] (or a script's array) holds.
            var all = (Object[])Array.CreateInstance(type, found.Count);
            found.CopyTo(all);
            return all;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (original is Component c)
            {
                GameObject copy = Clone(c.gameObject, position, rotation);
                return copy.components[c.gameObject.components.IndexOf(c)];
            }
            // Only GameObjects and components can be copied here, and any other Object fails this
            // cast with an exception, whereas Unity's Instantiate clones every kind of Object.
            return Clone((GameObject)original, position, rotation);
        }

        /// <summary>Copies a hierarchy with its components and their field values; references inside it point at the copies.</summary>
        static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, map, null);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component source && !(source is Transform))
                    CopyFields(source, (Component)pair.Value, map);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            EngineLoop.ActivateCopy(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map, Transform parent)
        {
            var copy = new GameObject(original.name, true);
            copy.tag = original.tag;
            copy.layer = original.layer;
            copy.activeSelf = original.activeSelf;
            map[original] = copy;
            map[original.transform] = copy.transform;
            if (parent != null) copy.transform.parentTransform = parent;
            if (parent != null) parent.children.Add(copy.transform);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType());
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in original.transform.children.ToList())
                CopyTree(child.gameObject, map, copy.transform);
            EngineLoop.Register(copy);
            return copy;
        }

        /// <summary>
        /// This copies every instance field, including private and non-serialized ones, whereas
        /// Unity copies only serialized fields; a List or any other reference that is neither an
        /// Object nor an array ends up shared with the original, where Unity's serialization would
        /// deep-copy it.
        /// </summary>
        static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (t == typeof(MonoBehaviour)) continue;
                    object value = f.GetValue(source);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
                    else if (value is Array a && !a.GetType().GetElementType().IsPrimitive)
                    {
                        var arr = (Array)a.Clone();
                        for (int i = 0; i < arr.Length; i++)
                            if (arr.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) arr.SetValue(me, i);
                        value = arr;
                    }
                    else if (value is Array p) value = p.Clone();
                    f.SetValue(target, value);
                }
        }
    }
}
