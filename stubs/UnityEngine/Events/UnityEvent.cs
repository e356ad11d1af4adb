// Stand-in for Unity's UnityEngine.Events (UnityAction, UnityEventBase, UnityEvent and its generic forms): the persistent calls
// (what a saved scene wires) run first, then the runtime listeners in the order they were added.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    /// <summary>Holds the runtime listeners. Invoke works on a snapshot, so a listener that adds or
    /// removes listeners changes the next call, as in Unity.</summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        readonly List<Delegate> listeners = new List<Delegate>();

        /// <summary>A listener saved in a scene: a public method of a component, called with a fixed argument, the event's
        /// own arguments, or none. RemoveAllListeners leaves it, as in Unity.</summary>
        internal class PersistentCall
        {
            internal Object target;
            internal string methodName;
            internal object argument;
        }

        internal readonly List<PersistentCall> persistentCalls = new List<PersistentCall>();

        internal void AddPersistentCall(Object target, string methodName, object argument)
        {
            persistentCalls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument });
        }

        protected void InvokePersistent(params object[] args)
        {
            foreach (PersistentCall call in persistentCalls.ToArray())
            {
                if (call.target == null) continue;
                object[] callArgs = call.argument != null ? new[] { call.argument } : args;
                MethodInfo m = call.target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                    .Where(x => x.Name == call.methodName).OrderByDescending(x => x.GetParameters().Length)
                    .FirstOrDefault(x => x.GetParameters().Length == 0 || x.GetParameters().Length == callArgs.Length);
                if (m == null) throw new MissingMethodException(call.target.GetType().Name, call.methodName);
                try { m.Invoke(call.target, m.GetParameters().Length == 0 ? null : callArgs); }
                catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
        }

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
            InvokePersistent();
            foreach (Delegate d in Snapshot()) ((UnityAction)d)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddDelegate(call); }
        public void Invoke(T0 arg0)
        {
            InvokePersistent(arg0);
            foreach (Delegate d in Snapshot()) ((UnityAction<T0>)d)(arg0);
        }
    }
}
