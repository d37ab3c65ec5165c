// Stand-in for Unity's GameObject: components, activation and the life cycle calls it triggers.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal Scene ownScene;
        internal bool isAsset;
        Transform transformValue;
        string tagValue = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, new Type[0])
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            isAsset = Host.BuildingAsset;
            ownScene = SceneManager.GetActiveScene();
            bool rect = Array.Exists(components, t => typeof(RectTransform).IsAssignableFrom(t));
            transformValue = rect ? new RectTransform() : new Transform();
            transformValue.owner = this;
            this.components.Add(transformValue);
            if (!isAsset)
                Host.Register(this);
            foreach (Type t in components)
                if (!typeof(Transform).IsAssignableFrom(t))
                    AddComponent(t);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return transformValue; }
        }

        public string tag
        {
            get { return tagValue; }
            // This stub accepts any string, unlike Unity, which throws when the tag is not defined
            // in the project.
            set { tagValue = value; }
        }

        public int layer { get; set; }

        public bool isStatic { get; set; }

        public Scene scene
        {
            get
            {
                Transform t = transformValue;
                while (t.parent != null)
                    t = t.parent;
                return t.gameObject.ownScene;
            }
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfValue)
                    return false;
                Transform p = transformValue.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public bool CompareTag(string tag)
        {
            // This is a plain string comparison in this stub, so an undefined tag just gives
            // false. Unity also reports an error for an undefined tag.
            return tagValue == tag;
        }

        public void SetActive(bool value)
        {
            if (destroyed)
                throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            if (activeSelfValue == value)
                return;
            activeSelfValue = value;
            RefreshActivation();
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject go = new GameObject(type.ToString());
            // Unlike Unity, this stub assigns no built-in mesh to the filter, so its mesh property
            // creates an empty Mesh. The renderer gets its default material only when first read.
            go.AddComponent<MeshFilter>();
            go.AddComponent<MeshRenderer>();
            switch (type)
            {
                case PrimitiveType.Sphere: go.AddComponent<SphereCollider>(); break;
                case PrimitiveType.Capsule:
                case PrimitiveType.Cylinder: go.AddComponent<CapsuleCollider>(); break;
                // In this stub Plane and Quad fall here and get a BoxCollider, where Unity gives
                // both a MeshCollider.
                default: go.AddComponent<BoxCollider>(); break;
            }
            return go;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Host.LiveObjects())
            {
                if (!go.activeInHierarchy)
                    continue;
                if (name.Contains("/"))
                {
                    if (go.transform.parent == null && name.StartsWith(go.name + "/"))
                    {
                        Transform t = go.transform.Find(name.Substring(go.name.Length + 1));
                        if (t != null && t.gameObject.activeInHierarchy)
                            return t.gameObject;
                    }
                }
                else if (go.name == name)
                    return go;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag just gives an empty array in this stub, whereas Unity throws a
            // UnityException.
            List<GameObject> result = new List<GameObject>();
            foreach (GameObject go in Host.LiveObjects())
                if (go.activeInHierarchy && go.tagValue == tag)
                    result.Add(go);
            return result.ToArray();
        }

        // ---------------------------------------------------------------- components

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(transformValue is RectTransform))
                    ReplaceTransform(new RectTransform());
                return transformValue;
            }
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type needed in new[] { require.m_Type0, require.m_Type1, require.m_Type2 })
                    if (needed != null && GetComponent(needed) == null)
                        AddComponent(needed);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            RefreshComponent(c);
            return c;
        }

        void ReplaceTransform(Transform replacement)
        {
            Transform old = transformValue;
            replacement.owner = this;
            replacement.CopyLocal(old);
            replacement.TakeHierarchy(old);
            components[0] = replacement;
            transformValue = replacement;
            old.destroyed = true;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && !IsNull(c))
                    return t;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !IsNull(c))
                    return c;
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                if (c.GetType().Name == type && !IsNull(c))
                    return c;
            return null;
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            foreach (Component c in components)
                if (c is T t && !IsNull(c))
                    result.Add(t);
            return result.ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> result = new List<Component>();
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !IsNull(c))
                    result.Add(c);
            return result.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            List<Component> result = new List<Component>();
            CollectChildren(this, includeInactive, c => type.IsInstanceOfType(c), result);
            return result.Count > 0 ? result[0] : null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<Component> found = new List<Component>();
            CollectChildren(this, includeInactive, c => c is T, found);
            T[] result = new T[found.Count];
            for (int i = 0; i < found.Count; i++)
                result[i] = (T)(object)found[i];
            return result;
        }

        static void CollectChildren(GameObject go, bool includeInactive, Predicate<Component> match, List<Component> result)
        {
            if (!includeInactive && !go.activeInHierarchy)
                return;
            foreach (Component c in go.components)
                if (!IsNull(c) && match(c))
                    result.Add(c);
            Transform t = go.transformValue;
            for (int i = 0; i < t.childCount; i++)
                CollectChildren(t.GetChild(i).gameObject, includeInactive, match, result);
        }

        public T GetComponentInParent<T>()
        {
            T[] all = GetComponentsInParent<T>(false);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            for (Transform t = transformValue; t != null; t = t.parent)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy)
                    continue;
                foreach (Component c in t.gameObject.components)
                    if (c is T item && !IsNull(c))
                        result.Add(item);
            }
            return result.ToArray();
        }

        // ---------------------------------------------------------------- messages

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !IsNull(mb))
                    received |= mb.CallByName(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName)
        {
            BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void BroadcastMessage(string methodName, object parameter)
        {
            BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            // This stub ignores options and passes DontRequireReceiver to every object. So no
            // error is logged when nothing receives the call, unlike Unity under RequireReceiver.
            foreach (Transform t in GetComponentsInChildren<Transform>(false))
                t.gameObject.SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
        }

        // ---------------------------------------------------------------- life cycle

        /// <summary>Brings every component below this object in line with its active state.</summary>
        internal void RefreshActivation()
        {
            if (Host.LifecycleSuspended || isAsset)
                return;
            foreach (Component c in components.ToArray())
                RefreshComponent(c);
            Transform[] children = new Transform[transformValue.childCount];
            for (int i = 0; i < children.Length; i++)
                children[i] = transformValue.GetChild(i);
            foreach (Transform child in children)
                if (!IsNull(child))
                    child.gameObject.RefreshActivation();
        }

        internal void RefreshComponent(Component c)
        {
            if (Host.LifecycleSuspended || isAsset || IsNull(c) || c.destroying)
                return;
            bool active = activeInHierarchy;
            if (active && !c.awoken)
            {
                c.awoken = true;
                if (c is MonoBehaviour mb)
                    mb.CallMagic("Awake");
                else
                    c.EngineAwake();
                if (IsNull(c))
                    return;
            }
            if (c is Behaviour b && c.awoken)
            {
                bool want = activeInHierarchy && b.enabled;
                if (want != b.enableCalled)
                {
                    if (!want && !activeInHierarchy && b is MonoBehaviour m)
                        m.StopAllCoroutines();
                    CallEnable(b, want);
                }
            }
            else if (!active && c is MonoBehaviour inactive && c.awoken)
                inactive.StopAllCoroutines();
        }

        internal void DestroyComponent(Component c)
        {
            if (c.destroying || c.destroyed)
                return;
            c.destroying = true;
            Disable(c);
            if (c is MonoBehaviour mono)
            {
                mono.StopAllCoroutines();
                mono.CancelInvoke();
                if (c.awoken)
                    mono.CallMagic("OnDestroy");
            }
            components.Remove(c);
            c.destroyed = true;
        }

        internal void DestroyTree()
        {
            if (destroying || destroyed)
                return;
            destroying = true;
            List<GameObject> all = new List<GameObject>();
            CollectTree(this, all);
            foreach (GameObject go in all)
            {
                go.destroying = true;
                foreach (Component c in go.components.ToArray())
                    Disable(c);
            }
            foreach (GameObject go in all)
                foreach (Component c in go.components.ToArray())
                {
                    if (c is Transform)
                        continue;
                    go.DestroyComponent(c);
                }
            if (transformValue.parent != null && !transformValue.parent.gameObject.destroying)
                transformValue.SetParent(null, false);
            foreach (GameObject go in all)
            {
                go.transformValue.destroyed = true;
                go.destroyed = true;
                Host.Unregister(go);
            }
        }

        static void Disable(Component c)
        {
            if (c is Behaviour b && b.enableCalled)
                CallEnable(b, false);
        }

        /// <summary>OnEnable or OnDisable of a script, or the engine part's own, and the state that it was called.</summary>
        static void CallEnable(Behaviour b, bool enable)
        {
            b.enableCalled = enable;
            if (b is MonoBehaviour m)
                m.CallMagic(enable ? "OnEnable" : "OnDisable");
            else
                b.CallEnable(enable);
        }

        static void CollectTree(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            for (int i = 0; i < go.transformValue.childCount; i++)
                CollectTree(go.transformValue.GetChild(i).gameObject, all);
        }
    }

    public enum PrimitiveType
    {
        Sphere,
        Capsule,
        Cylinder,
        Cube,
        Plane,
        Quad
    }
}
