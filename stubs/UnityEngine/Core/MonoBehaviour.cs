// Stand-in for Unity's MonoBehaviour: the magic methods called by name, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal List<Coroutine> coroutines = new List<Coroutine>();
        internal List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<(Type, string), MethodInfo> magicCache = new Dictionary<(Type, string), MethodInfo>();

        internal override void ResetForCopy(GameObject newOwner)
        {
            base.ResetForCopy(newOwner);
            started = false;
            coroutines = new List<Coroutine>();
            invokes = new List<Invocation>();
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            lock (magicCache)
            {
                if (magicCache.TryGetValue((type, name + parameters), out MethodInfo cached))
                    return cached;
                MethodInfo found = null;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length == parameters)
                        {
                            found = m;
                            break;
                        }
                magicCache[(type, name + parameters)] = found;
                return found;
            }
        }

        internal void CallMagic(string name, params object[] args)
        {
            MethodInfo m = FindMethod(GetType(), name, args.Length);
            if (m == null)
                return;
            // A magic method written as IEnumerator (e.g. IEnumerator Start) runs as a coroutine.
            if (Invoke(m, args) is IEnumerator routine)
                StartCoroutine(routine);
        }

        internal object Invoke(MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        internal bool CallByName(string methodName, object value)
        {
            MethodInfo m = FindMethod(GetType(), methodName, 1);
            if (m != null)
            {
                Invoke(m, new[] { value });
                return true;
            }
            m = FindMethod(GetType(), methodName, 0);
            if (m != null)
            {
                Invoke(m, new object[0]);
                return true;
            }
            return false;
        }

        public bool useGUILayout { get; set; }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        // ---------------------------------------------------------------- coroutines

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
                throw new NullReferenceException("routine is null");
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine, null);
            coroutines.Add(c);
            c.Step();
            return c;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = FindMethod(GetType(), methodName, value == null ? 0 : 1) ?? FindMethod(GetType(), methodName, 1);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = m.GetParameters().Length == 1 ? new[] { value } : new object[0];
            IEnumerator routine = (IEnumerator)m.Invoke(this, args);
            Coroutine c = StartCoroutine(routine);
            if (c != null)
                c.methodName = methodName;
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
                routine.Stop();
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.routine == routine)
                    c.Stop();
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.methodName == methodName)
                    c.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
                c.Stop();
            coroutines.Clear();
        }

        // ---------------------------------------------------------------- invoke

        public void Invoke(string methodName, float time)
        {
            invokes.Add(new Invocation(methodName, Time.time + time, -1f));
        }

        /// <summary>
        /// A repeatRate of zero or less makes this a one-shot call in this stub, since RunInvokes
        /// removes it after it fires; Unity instead throws a UnityException when the repeat rate is
        /// not above its small positive minimum.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Invocation(methodName, Time.time + time, repeatRate));
        }

        public void CancelInvoke()
        {
            invokes.Clear();
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(i => i.method == methodName);
        }

        public bool IsInvoking()
        {
            return invokes.Count > 0;
        }

        public bool IsInvoking(string methodName)
        {
            return invokes.Exists(i => i.method == methodName);
        }

        internal void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (IsNull(this))
                    return;
                if (i.due > Time.time + 1e-5f || !invokes.Contains(i))
                    continue;
                if (i.repeat > 0f)
                    i.due += i.repeat;
                else
                    invokes.Remove(i);
                MethodInfo m = FindMethod(GetType(), i.method, 0);
                if (m == null)
                    Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + i.method + " couldn't be called.");
                else
                    Invoke(m, new object[0]);
            }
        }

        internal class Invocation
        {
            public readonly string method;
            public float due;
            public readonly float repeat;

            public Invocation(string method, float due, float repeat)
            {
                this.method = method;
                this.due = due;
                this.repeat = repeat;
            }
        }
    }
}
