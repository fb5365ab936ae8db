// Stand-in for UnityEngine.Component and Behaviour: the owner object, lookups and messages through it, the enabled flag.
using System;

namespace UnityEngine
{
    public partial class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
            internal set { owner = value; }
        }

        public Transform transform { get { return owner.transform; } }

        internal override bool missing { get { return destroyed || owner != null && owner.isPlaceholder; } }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public string tag
        {
            get { return owner.tag; }
            set { owner.tag = value; }
        }

        public Component GetComponent(Type type) { return owner.GetComponent(type); }

        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }

        public Component GetComponentInChildren(Type type) { return owner.GetComponentInChildren(type); }

        public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy && t.gameObject.FindComponent(type) is Component c) return c;
            return null;
        }

        public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }

        /// <summary>
        /// Only these two overloads exist here; Unity's SendMessage also takes a
        /// SendMessageOptions.
        /// </summary>
        public void SendMessage(string methodName) { owner.SendMessage(methodName); }

        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
    }

    public partial class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                EngineLoop.EnabledChanged(this, value);
            }
        }
    }
}
