// Stand-in for Unity's Component, Behaviour and MonoBehaviour: lookups, enabled, Invoke by method name, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awoken;
        internal bool started;
        internal bool referencesFilled;
        /// <summary>Serialized fields that the scene leaves empty: no reference is filled there.</summary>
        internal readonly HashSet<string> emptyFields = new HashSet<string>();
        /// <summary>The persistent calls that the scene or prefab file gives this control itself (a control held in no field).</summary>
        internal Newtonsoft.Json.Linq.JArray ownCalls;
        GameObject owner;

        public GameObject gameObject { get { return owner; } internal set { owner = value; } }

        public Transform transform { get { return owner == null ? null : owner.transform; } }

        public override string name
        {
            get { return owner == null ? base.name : owner.name; }
            set { if (owner == null) base.name = value; else owner.name = value; }
        }

        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }

        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (gameObject == null || !gameObject.activeInHierarchy || gameObject.isAsset || !awoken) return;
                EngineLoop.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled { get { return isEnabled && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<EngineLoop.PendingInvoke> invokes = new List<EngineLoop.PendingInvoke>();

        public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }

        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (gameObject == null || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine, methodName);
            coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in coroutines.Where(c => c.methodName == methodName).ToArray()) c.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray()) c.Stop();
        }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }

        /// <summary>
        /// A repeatRate of zero or less gives a single call here, because RunInvokes removes such
        /// an entry after it fires, and Invoke relies on this by passing -1. Unity's
        /// InvokeRepeating instead throws for a rate of zero or less.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new EngineLoop.PendingInvoke { methodName = methodName, due = Time.time + time, repeatRate = repeatRate });
        }

        public void CancelInvoke() { invokes.Clear(); }

        public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.methodName == methodName); }

        public bool IsInvoking(string methodName) { return invokes.Any(i => i.methodName == methodName); }
    }
}
