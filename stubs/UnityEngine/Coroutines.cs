// Stand-in for Unity's coroutines and their yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }

        public bool MoveNext() { return keepWaiting; }

        public void Reset() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        /// <summary>
        /// No constructor here takes a time, so until stays 0 and the wait ends at once. Unity's
        /// WaitForSecondsRealtime takes the seconds to wait.
        /// </summary>
        readonly float until;

        public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        /// <summary>
        /// No constructor here sets predicate, so keepWaiting throws a NullReferenceException.
        /// Unity's WaitUntil takes its predicate in its constructor.
        /// </summary>
        readonly Func<bool> predicate;

        public override bool keepWaiting { get { return !predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        /// <summary>
        /// As with WaitUntil, predicate is never set here, so keepWaiting throws. Unity's WaitWhile
        /// takes the predicate in its constructor.
        /// </summary>
        readonly Func<bool> predicate;

        public override bool keepWaiting { get { return predicate(); } }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }

        public event Action<AsyncOperation> completed;

        internal void Complete()
        {
            isDone = true;
            if (completed != null) completed(this);
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly IEnumerator root;
        internal readonly string methodName;
        object waitingOn;
        float waitUntil;
        internal bool done;
        int steppedFrame = -1;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            root = routine;
            this.methodName = methodName;
            stack.Push(routine);
        }

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
        }

        /// <summary>Called twice a frame: after Update (endOfFrame false) and at the end of the frame.</summary>
        internal void Tick(bool endOfFrame)
        {
            if (done) return;
            if (owner.destroyed || !owner.gameObject.activeInHierarchy) { Stop(); return; }
            if (waitingOn is WaitForEndOfFrame) { if (!endOfFrame) return; }
            else if (endOfFrame || steppedFrame == Time.frameCount || !Ready()) return;
            Step();
        }

        bool Ready()
        {
            object w = waitingOn;
            if (w == null) return true;
            if (w is WaitForSeconds) return Time.time >= waitUntil;
            if (w is CustomYieldInstruction) return !((CustomYieldInstruction)w).keepWaiting;
            if (w is Coroutine) return ((Coroutine)w).done;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            return true;
        }

        /// <summary>Runs the routine to its next yield.</summary>
        internal void Step()
        {
            waitingOn = null;
            steppedFrame = Time.frameCount;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator && !(y is CustomYieldInstruction))
                {
                    stack.Push((IEnumerator)y);
                    continue;
                }
                waitingOn = y;
                if (y is WaitForSeconds) waitUntil = Time.time + ((WaitForSeconds)y).seconds;
                return;
            }
            done = true;
            owner.coroutines.Remove(this);
        }
    }
}
