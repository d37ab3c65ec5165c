// Stand-in for Unity's UnityEngine.Events: UnityAction delegates and UnityEvent with runtime listeners (no persistent, inspector-set listeners).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    /// <summary>
    /// The listeners of an event; an Invoke calls those present when it starts, in order.
    /// </summary>
    public abstract class UnityEventBase
    {
        readonly List<Delegate> m_Calls = new List<Delegate>();

        internal void AddCall(Delegate call)
        {
            m_Calls.Add(call);
        }

        internal void RemoveCall(Delegate call)
        {
            m_Calls.RemoveAll(c => c.Equals(call));
        }

        internal Delegate[] Calls()
        {
            return m_Calls.ToArray();
        }

        public void RemoveAllListeners()
        {
            m_Calls.Clear();
        }

        public int GetPersistentEventCount()
        {
            return 0;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }
        public void RemoveListener(UnityAction call) { RemoveCall(call); }

        public void Invoke()
        {
            // Unity skips a listener whose target object has been destroyed; this stub calls every
            // listener.
            foreach (Delegate call in Calls())
            {
                ((UnityAction)call)();
            }
        }
    }

    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate call in Calls())
            {
                ((UnityAction<T0>)call)(arg0);
            }
        }
    }

    public abstract class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0, T1> call) { RemoveCall(call); }

        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (Delegate call in Calls())
            {
                ((UnityAction<T0, T1>)call)(arg0, arg1);
            }
        }
    }
}
