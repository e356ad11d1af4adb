// Stand-in for Unity's GameObject: components, activation with Awake/OnEnable/OnDisable, tags and lookups.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool dontDestroyOnLoad;
        /// <summary>A prefab (loaded or held by a field): it is not in the scene and wakes no script.</summary>
        internal bool isAsset;
        bool active = true;
        readonly Transform ownTransform;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, new Type[0]) { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // This stub gives every object a RectTransform, where Unity gives a new GameObject a
            // plain Transform. A later request to add either Transform or RectTransform returns
            // this same one instead of creating a component.
            ownTransform = new RectTransform();
            ownTransform.gameObject = this;
            this.components.Add(ownTransform);
            EngineLoop.Register(this);
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform { get { return ownTransform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!active || destroyed) return false;
                Transform p = ownTransform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value || destroyed) return;
            bool wasActive = activeInHierarchy;
            List<Component> before = wasActive ? ActiveBehaviourTree() : null;
            active = value;
            if (!wasActive && activeInHierarchy) EngineLoop.Activate(this);
            else if (wasActive && !activeInHierarchy) foreach (Component c in before) EngineLoop.Deactivate(c);
        }

        List<Component> ActiveBehaviourTree()
        {
            List<Component> list = new List<Component>();
            Collect(this, list);
            return list;
        }

        static void Collect(GameObject go, List<Component> list)
        {
            if (!go.active) return;
            list.AddRange(go.components);
            foreach (Transform child in go.transform.children.ToArray()) Collect(child.gameObject, list);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform) || componentType == typeof(RectTransform)) return ownTransform;
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (t != null && GetComponent(t) == null) AddComponent(t);
                }
            }
            if (activeInHierarchy && !isAsset) EngineLoop.Activate(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        }

        public Component[] GetComponents(Type type) { return components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> found = new List<Component>();
            Gather(this, type, includeInactive, found);
            return found.ToArray();
        }

        static void Gather(GameObject go, Type type, bool includeInactive, List<Component> found)
        {
            if (go.destroyed || (!includeInactive && !go.activeInHierarchy)) return;
            found.AddRange(go.GetComponents(type));
            foreach (Transform child in go.transform.children.ToArray()) Gather(child.gameObject, type, includeInactive, found);
        }

        public static GameObject Find(string name)
        {
            // A name containing slashes is compared whole here, where Unity reads it as a path
            // through the hierarchy.
            return EngineLoop.SceneObjects().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return EngineLoop.SceneObjects().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }
    }
}
