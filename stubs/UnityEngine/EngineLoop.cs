// Stand-in for Unity's player loop: the object registry, script messages found by name, the frame (Start, Update, invokes,
// coroutines, tweens, LateUpdate), deferred Destroy, scene loads and calls handed over from other threads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal class PendingInvoke
        {
            public string methodName;
            public float due;
            public float repeatRate;
        }

        class LoopContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) { EngineLoop.Post(() => d(state)); }

            /// <summary>
            /// Send only queues the callback and returns at once. The SynchronizationContext
            /// contract and Unity's context both run the callback before Send returns.
            /// </summary>
            public override void Send(SendOrPostCallback d, object state) { EngineLoop.Post(() => d(state)); }
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        static readonly Queue<Action> posted = new Queue<Action>();
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
        static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        static double lastFrameSeconds;
        static Thread loopThread;

        /// <summary>Raised once a frame, after Update, invokes and coroutines, before LateUpdate: tweens advance here.</summary>
        public static event Action onFrame;

        /// <summary>Set by Application.Quit: Run returns.</summary>
        public static bool quitRequested;

        /// <summary>The thread that runs frames; callbacks from others are posted to it.</summary>
        public static void UseThisThread()
        {
            loopThread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(new LoopContext());
        }

        public static void Post(Action action)
        {
            lock (posted) posted.Enqueue(action);
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return objects.Where(g => !g.destroyed && !g.isAsset).ToArray();
        }

        /// <summary>Runs frames at about 60 a second on the real clock until Application.Quit.</summary>
        public static void Run()
        {
            if (loopThread == null) UseThisThread();
            while (!quitRequested)
            {
                Step();
                Thread.Sleep(15);
            }
        }

        /// <summary>One frame whose delta is the real time since the last one.</summary>
        public static void Step()
        {
            double now = clock.Elapsed.TotalSeconds;
            float dt = lastFrameSeconds == 0 ? 0.016f : (float)(now - lastFrameSeconds);
            lastFrameSeconds = now;
            Step(dt);
        }

        /// <summary>One frame with the given delta (tests step frames this way).</summary>
        public static void Step(float deltaTime)
        {
            if (loopThread == null) UseThisThread();
            Time.Advance(deltaTime);
            RunPosted();
            List<MonoBehaviour> live = LiveBehaviours();
            foreach (MonoBehaviour b in live)
            {
                if (!b.started && IsRunning(b))
                {
                    b.started = true;
                    object r = Send(b, "Start");
                    if (r is System.Collections.IEnumerator) b.StartCoroutine((System.Collections.IEnumerator)r);
                }
            }
            foreach (MonoBehaviour b in live) if (b.started && IsRunning(b)) Send(b, "Update");
            foreach (MonoBehaviour b in LiveBehaviours()) RunInvokes(b);
            foreach (MonoBehaviour b in LiveBehaviours())
            {
                foreach (Coroutine c in b.coroutines.ToArray()) c.Tick(false);
            }
            if (onFrame != null) onFrame();
            foreach (MonoBehaviour b in LiveBehaviours()) if (b.started && IsRunning(b)) Send(b, "LateUpdate");
            foreach (MonoBehaviour b in LiveBehaviours())
            {
                foreach (Coroutine c in b.coroutines.ToArray()) c.Tick(true);
            }
            RunDestroys();
            SceneManagement.SceneManager.RunPendingLoads();
            // A copy that destroys itself as the new scene wakes is gone before the next frame, as in Unity.
            RunDestroys();
        }

        static bool IsRunning(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && b.awoken; }

        static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                if (go.destroyed || go.isAsset) continue;
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour m = c as MonoBehaviour;
                    if (m != null && !m.destroyed) list.Add(m);
                }
            }
            return list;
        }

        static void RunPosted()
        {
            while (true)
            {
                Action a;
                lock (posted)
                {
                    if (posted.Count == 0) return;
                    a = posted.Dequeue();
                }
                try { a(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        static void RunInvokes(MonoBehaviour b)
        {
            foreach (PendingInvoke i in b.invokes.ToArray())
            {
                if (b.destroyed || !b.invokes.Contains(i) || i.due > Time.time) continue;
                if (i.repeatRate > 0) i.due += i.repeatRate;
                else b.invokes.Remove(i);
                if (!b.gameObject.activeInHierarchy) continue;
                Send(b, i.methodName);
            }
        }

        /// <summary>Wakes a newly active object tree: Awake once per component, then OnEnable on the enabled ones.</summary>
        internal static void Activate(GameObject go)
        {
            if (go.isAsset) return;
            foreach (Component c in go.GetComponentsInChildren(typeof(Component), false)) Activate(c);
        }

        internal static void Activate(Component c)
        {
            if (c.destroyed || c.gameObject.isAsset || !c.gameObject.activeInHierarchy) return;
            if (!c.referencesFilled)
            {
                c.referencesFilled = true;
                References.Fill(c);
            }
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
                if (c.destroyed || !c.gameObject.activeInHierarchy) return;
            }
            Behaviour b = c as Behaviour;
            if (b != null && b.enabled) Send(c, "OnEnable");
        }

        internal static void Deactivate(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b != null && b.enabled && b.awoken && !b.destroyed) Send(c, "OnDisable");
            MonoBehaviour m = c as MonoBehaviour;
            if (m != null) m.StopAllCoroutines();
        }

        /// <summary>Calls a script message by name, as Unity does: any visibility, up the class chain.</summary>
        internal static object Send(Component target, string methodName, params object[] args)
        {
            if (target == null || target.destroyed && methodName != "OnDestroy") return null;
            MethodInfo m = FindMethod(target.GetType(), methodName, args.Length);
            if (m == null) return null;
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.FullName + ":" + name + ":" + argCount;
            MethodInfo found;
            lock (methodCache)
            {
                if (methodCache.TryGetValue(key, out found)) return found;
            }
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(mi => mi.Name == name && (mi.GetParameters().Length == argCount || mi.GetParameters().Length == 0));
                if (found != null) break;
            }
            lock (methodCache) methodCache[key] = found;
            return found;
        }

        /// <summary>Sends OnApplicationPause/OnApplicationFocus/OnApplicationQuit to every live script.</summary>
        public static void SendToAll(string methodName, params object[] args)
        {
            foreach (MonoBehaviour b in LiveBehaviours()) if (b.gameObject.activeInHierarchy && b.awoken) Send(b, methodName, args);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, float> p in pendingDestroys.ToArray())
            {
                if (p.Value > Time.time) continue;
                pendingDestroys.Remove(p);
                DestroyNow(p.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyComponent(c);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
                return;
            }
            Component comp = obj as Component;
            // Destroying a Transform here destroys its whole game object. Unity refuses and logs
            // an error asking for Destroy on the game object instead.
            if (comp is Transform) { DestroyNow(comp.gameObject); return; }
            if (comp != null)
            {
                DestroyComponent(comp);
                comp.gameObject.components.Remove(comp);
                return;
            }
            obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c.gameObject.activeInHierarchy && !c.gameObject.isAsset) Deactivate(c);
            if (c.awoken) Send(c, "OnDestroy");
            MonoBehaviour m = c as MonoBehaviour;
            if (m != null) { m.StopAllCoroutines(); m.invokes.Clear(); }
            c.destroyed = true;
        }

        /// <summary>Scene change: every object that is not kept across loads goes.</summary>
        internal static void DestroySceneObjects()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.destroyed || go.isAsset || go.transform.parent != null) continue;
                if (!go.dontDestroyOnLoad) DestroyNow(go);
            }
        }
    }
}
