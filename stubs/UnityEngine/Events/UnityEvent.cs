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
            internal MethodInfo method;
            internal object argument;
        }

        internal readonly List<PersistentCall> persistentCalls = new List<PersistentCall>();

        /// <summary>The target's public method of that name that a saved call would name: with a fixed argument the
        /// one taking it, else the one taking the event's arguments, else the one taking none.</summary>
        internal MethodInfo FindPersistentMethod(Type targetType, string methodName, bool fixedArgument)
        {
            int arity = fixedArgument ? 1 : GetType().GetMethod("Invoke").GetParameters().Length;
            MethodInfo m = targetType.GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .Where(x => x.Name == methodName).OrderByDescending(x => x.GetParameters().Length)
                .FirstOrDefault(x => x.GetParameters().Length == 0 || x.GetParameters().Length == arity);
            if (m == null) throw new MissingMethodException(targetType.Name, methodName);
            return m;
        }

        internal void AddPersistentCall(Object target, MethodInfo method, object argument)
        {
            persistentCalls.Add(new PersistentCall { target = target, method = method, argument = argument });
        }

        protected void InvokePersistent(params object[] args)
        {
            foreach (PersistentCall call in persistentCalls.ToArray())
            {
                if (call.target == null) continue;
                object[] callArgs = call.method.GetParameters().Length == 0 ? null : call.argument != null ? new[] { call.argument } : args;
                try { call.method.Invoke(call.target, callArgs); }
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
