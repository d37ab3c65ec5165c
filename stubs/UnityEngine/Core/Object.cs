// Stand-in for Unity's Object: names, Unity's null semantics, Instantiate (deep copy), Destroy, DontDestroyOnLoad, FindObjectsOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        int instanceId = ++nextId;
        string objectName = string.Empty;
        internal bool destroyed;
        internal bool destroying;

        public string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID()
        {
            return instanceId;
        }

        internal static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull || yNull)
                return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            if (other == null)
                return IsNull(this);
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return instanceId;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        internal Object ShallowCopy()
        {
            return (Object)MemberwiseClone();
        }

        // ---------------------------------------------------------------- destroy

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj))
                return;
            Host.QueueDestroy(obj, t);
        }

        public static void DestroyObject(Object obj)
        {
            Destroy(obj);
        }

        public static void DestroyObject(Object obj, float t)
        {
            Destroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            DestroyNow(obj);
        }

        /// <summary>
        /// The allowDestroyingAssets flag is ignored in this stub, so any object is destroyed;
        /// Unity refuses to destroy an asset unless that flag is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            DestroyNow(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (IsNull(obj))
                return;
            if (obj is GameObject go)
                go.DestroyTree();
            else if (obj is Transform tr)
                tr.gameObject.DestroyTree();
            else if (obj is Component c)
                c.gameObject.DestroyComponent(c);
            else
                obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component c)
                go = c.gameObject;
            if (go == null)
                return;
            if (go.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.ownScene = SceneManager.DontDestroyScene;
        }

        // ---------------------------------------------------------------- find

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in FindObjectsOfType(type))
                return o;
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            Object[] found = FindObjectsOfType(typeof(T));
            T[] result = new T[found.Length];
            Array.Copy(found, result, found.Length);
            return result;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> result = new List<Object>();
            foreach (GameObject go in Host.LiveObjects())
            {
                if (!go.activeInHierarchy)
                    continue;
                if (type.IsAssignableFrom(typeof(GameObject)))
                    result.Add(go);
                foreach (Component c in go.components.ToArray())
                    if (!IsNull(c) && type.IsInstanceOfType(c))
                        result.Add(c);
            }
            return result.ToArray();
        }

        // ---------------------------------------------------------------- instantiate

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Instantiate((Object)original, parent, false);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Instantiate((Object)original, parent, worldPositionStays);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation, parent);
        }

        public static Object Instantiate(Object original)
        {
            return Copy(original, null, false, null);
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            return Copy(original, parent, false, null);
        }

        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            return Copy(original, parent, instantiateInWorldSpace, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Copy(original, null, false, (position, rotation));
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            return Copy(original, parent, false, (position, rotation));
        }

        static Object Copy(Object original, Transform parent, bool worldStays, (Vector3, Quaternion)? pose)
        {
            if (IsNull(original))
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject;
            if (source == null && original is Component comp)
                source = comp.gameObject;
            if (source == null)
            {
                // An object that is not part of a scene is copied field by field here, so
                // reference fields such as lists stay shared with the original; Unity's
                // Instantiate copies the serialized data into a fresh object.
                Object asset = original.ShallowCopy();
                asset.ResetIdentity();
                asset.name = original.name + "(Clone)";
                return asset;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<GameObject> made = new List<GameObject>();
            Host.SuspendLifecycle();
            GameObject root;
            try
            {
                root = CopyTree(source, map, made);
                root.name = source.name + "(Clone)";
                foreach (GameObject go in made)
                    foreach (Component c in go.components)
                        if (!(c is Transform))
                        {
                            Remap(c, map);
                            FillSerialized(c);
                        }
                Transform t = root.transform;
                Vector3 localPos = source.transform.localPosition;
                Quaternion localRot = source.transform.localRotation;
                if (parent != null)
                {
                    t.SetParent(parent, worldStays);
                    if (!worldStays)
                    {
                        t.localPosition = localPos;
                        t.localRotation = localRot;
                    }
                }
                if (pose.HasValue)
                {
                    t.position = pose.Value.Item1;
                    t.rotation = pose.Value.Item2;
                }
            }
            finally
            {
                Host.ResumeLifecycle();
            }
            root.RefreshActivation();
            if (original is Component)
                return map[original];
            return root;
        }

        internal void ResetIdentity()
        {
            instanceId = ++nextId;
            destroyed = false;
            destroying = false;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, List<GameObject> made)
        {
            GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.activeSelfValue = source.activeSelf;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.transform.CopyLocal(source.transform);
            map[source] = copy;
            map[source.transform] = copy.transform;
            made.Add(copy);
            foreach (Component c in source.components)
            {
                if (c is Transform || IsNull(c))
                    continue;
                // MemberwiseClone keeps every field, private and non-serialized ones included;
                // Unity's Instantiate copies only serialized fields and leaves the rest at their
                // initial values.
                Component clone = (Component)c.ShallowCopy();
                clone.ResetIdentity();
                clone.ResetForCopy(copy);
                copy.components.Add(clone);
                map[c] = clone;
            }
            for (int i = 0; i < source.transform.childCount; i++)
            {
                GameObject child = CopyTree(source.transform.GetChild(i).gameObject, map, made);
                child.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly && f.FieldType.IsValueType)
                        continue;
                    object value = f.GetValue(c);
                    object copied = CopyValue(value, map);
                    if (!ReferenceEquals(copied, value))
                        f.SetValue(c, copied);
                }
            }
        }

        /// <summary>
        /// As Unity's loading of a scene or prefab does: a serialized field (public or [SerializeField]) left null gets
        /// an empty value: "" for a string, an empty array or list, a new instance of a [Serializable] class.
        /// </summary>
        internal static void FillSerialized(Component c)
        {
            for (Type t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) || f.IsNotSerialized || f.IsInitOnly || f.GetValue(c) != null)
                        continue;
                    Type ft = f.FieldType;
                    if (ft == typeof(string))
                        f.SetValue(c, string.Empty);
                    else if (ft.IsArray && ft.GetArrayRank() == 1)
                        f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                        f.SetValue(c, Activator.CreateInstance(ft));
                    else if (ft.IsClass && ft.IsSerializable && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft)
                        && ft.GetConstructor(Type.EmptyTypes) != null)
                        f.SetValue(c, Activator.CreateInstance(ft));
                }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null)
                return null;
            if (value is Object o)
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            // A UnityEvent on the copy becomes a new empty event, so listeners set in the
            // Inspector are lost; Unity copies those persistent listeners with the serialized
            // data.
            if (value is Events.UnityEventBase)
                return Activator.CreateInstance(value.GetType());
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    object item = copy.GetValue(i);
                    if (item is Object)
                        copy.SetValue(CopyValue(item, map), i);
                }
                return copy;
            }
            Type type = value.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList source = (IList)value;
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in source)
                    copy.Add(item is Object ? CopyValue(item, map) : item);
                return copy;
            }
            // Dictionaries are copied into the clone here, although Unity does not serialize them
            // and would not carry their contents over.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
                return Activator.CreateInstance(type, value);
            return value;
        }
    }

    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1,
        HideInInspector = 2,
        DontSaveInEditor = 4,
        NotEditable = 8,
        DontSaveInBuild = 16,
        DontUnloadUnusedAsset = 32,
        DontSave = 52,
        HideAndDontSave = 61
    }

    /// <summary>Thrown where a destroyed object is still used, as Unity does.</summary>
    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message)
        {
        }
    }
}
