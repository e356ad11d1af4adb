// Stand-in for Unity's UnityEngine.Events (UnityAction, UnityEventBase, UnityEvent and its generic forms): listeners are called in the order they were added.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    /// <summary>Holds the runtime listeners. Invoke works on a snapshot, so a listener that adds or
    /// removes listeners changes the next call, as in Unity.</summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        readonly List<Delegate> listeners = new List<Delegate>();

        protected void AddDelegate(Delegate d)
        {
            if (d != null) listeners.Add(d);
        }

        protected void RemoveDelegate(Delegate d)
        {
            if (d == null) return;
            // Unity removes every registration of the same target and method.
            listeners.RemoveAll(l => l.Equals(d));
        }

        protected Delegate[] Snapshot() { return listeners.ToArray(); }

        public void RemoveAllListeners() { listeners.Clear(); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddDelegate(call); }
        public void RemoveListener(UnityAction call) { RemoveDelegate(call); }
        public void Invoke()
        {
            foreach (Delegate d in Snapshot()) ((UnityAction)d)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddDelegate(call); }
        public void RemoveListener(UnityAction<T0> call) { RemoveDelegate(call); }
        public void Invoke(T0 arg0)
        {
            foreach (Delegate d in Snapshot()) ((UnityAction<T0>)d)(arg0);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { AddDelegate(call); }
        public void RemoveListener(UnityAction<T0, T1> call) { RemoveDelegate(call); }
        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (Delegate d in Snapshot()) ((UnityAction<T0, T1>)d)(arg0, arg1);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) { AddDelegate(call); }
        public void RemoveListener(UnityAction<T0, T1, T2> call) { RemoveDelegate(call); }
        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            foreach (Delegate d in Snapshot()) ((UnityAction<T0, T1, T2>)d)(arg0, arg1, arg2);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2, T3> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2, T3> call) { AddDelegate(call); }
        public void RemoveListener(UnityAction<T0, T1, T2, T3> call) { RemoveDelegate(call); }
        public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3)
        {
            foreach (Delegate d in Snapshot()) ((UnityAction<T0, T1, T2, T3>)d)(arg0, arg1, arg2, arg3);
        }
    }
}
