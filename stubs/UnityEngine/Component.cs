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

        public bool CompareTag(string t) { return owner.tag == t; }

        public Component GetComponent(Type type) { return owner.GetComponent(type); }

        public Component GetComponent(string type) { return owner.GetComponent(type); }

        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }

        public Component[] GetComponents(Type type) { return owner.GetComponents(type); }

        public Component GetComponentInChildren(Type type) { return owner.GetComponentInChildren(type); }

        public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy && t.gameObject.FindComponent(type) is Component c) return c;
            return null;
        }

        public Component[] GetComponentsInChildren(Type type) { return owner.GetComponentsInChildren(type); }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return owner.GetComponentsInChildren(type, includeInactive); }

        public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return owner.GetComponentsInChildren<T>(includeInactive); }

        public void SendMessage(string methodName) { owner.SendMessage(methodName); }

        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

        public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }

        public void BroadcastMessage(string methodName) { owner.BroadcastMessage(methodName); }

        public void BroadcastMessage(string methodName, object value) { owner.BroadcastMessage(methodName, value); }

        public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { owner.BroadcastMessage(methodName, value, options); }

        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            owner.SendMessageUpwards(methodName, value, options);
        }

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
