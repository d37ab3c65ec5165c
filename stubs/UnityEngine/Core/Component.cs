// Stand-in for Unity's Component and Behaviour: the parts attached to a GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner == null ? null : owner.transform; }
        }

        public string tag
        {
            get { return owner.tag; }
            set { owner.tag = value; }
        }

        public new string name
        {
            get { return owner == null ? base.name : owner.name; }
            set { if (owner == null) base.name = value; else owner.name = value; }
        }

        internal virtual void ResetForCopy(GameObject newOwner)
        {
            owner = newOwner;
            awoken = false;
        }

        /// <summary>Called once a frame, after Update, for engine components of active objects.</summary>
        internal virtual void EngineUpdate()
        {
        }

        /// <summary>Called once when the component's object is first active in the hierarchy.</summary>
        internal virtual void EngineAwake()
        {
        }

        public bool CompareTag(string tag)
        {
            return owner.CompareTag(tag);
        }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public Component GetComponent(string type) { return owner.GetComponent(type); }
        public bool TryGetComponent<T>(out T component) { return owner.TryGetComponent(out component); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return owner.GetComponents(type); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return owner.GetComponentInChildren<T>(includeInactive); }
        public Component GetComponentInChildren(Type type) { return owner.GetComponentInChildren(type, false); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
        public void GetComponentsInChildren<T>(List<T> results) { results.Clear(); results.AddRange(owner.GetComponentsInChildren<T>(false)); }
        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
        public T[] GetComponentsInParent<T>() { return owner.GetComponentsInParent<T>(false); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return owner.GetComponentsInParent<T>(includeInactive); }

        public void SendMessage(string methodName) { owner.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }
        public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName) { owner.BroadcastMessage(methodName); }
        public void BroadcastMessage(string methodName, object parameter) { owner.BroadcastMessage(methodName, parameter); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { owner.BroadcastMessage(methodName, parameter, options); }
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;
        internal bool enableCalled;

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value)
                    return;
                enabledValue = value;
                if (owner != null)
                    owner.RefreshComponent(this);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return enabledValue && owner != null && owner.activeInHierarchy && enableCalled; }
        }

        internal override void ResetForCopy(GameObject newOwner)
        {
            base.ResetForCopy(newOwner);
            enableCalled = false;
        }

        internal virtual void CallEnable(bool enable)
        {
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }
}
