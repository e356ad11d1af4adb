// Stand-in for what a saved scene or prefab gives a script in Unity: its serialized references are set. A null field that
// Unity would serialize gets the loaded scene's object of the script's type (not in a prefab), or a new blank object; arrays and lists
// get empty ones, or as many child views as a prefab file says; an AnimationCurve gets a default (linear) one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class References
    {
        /// <summary>"Type.field" to how many child views the array or list holds (from prefab files).</summary>
        public static readonly Dictionary<string, int> counts = new Dictionary<string, int>();

        /// <summary>"Type.field" to the component that a GameObject field (an item prefab) carries; for an array or list,
        /// the component each element's object carries; for a component field, the field gets an object of its own carrying it.</summary>
        public static readonly Dictionary<string, string> prefabs = new Dictionary<string, string>();

        /// <summary>"Type.field" to the components that a GameObject field's child object (a part of the view, not a prefab) carries.</summary>
        public static readonly Dictionary<string, string[]> children = new Dictionary<string, string[]>();

        /// <summary>"Type.field" to the items of an array or list (or the one item of a single reference): each a spec of a new child
        /// object ({"name","components","fields","active"}), or the name of a child the object already has (another field's item).</summary>
        public static readonly Dictionary<string, JArray> items = new Dictionary<string, JArray>();

        /// <summary>"Type.field" to the persistent calls of the control it holds (of each, for an array or list), as a saved scene wires
        /// them: each {"call":"Component.method"} on the control's default event (onClick, else onValueChanged) or on "event", with a
        /// fixed "arg" or the event's own; the component is found as a reference field of its type would be. A control held in no
        /// field gets its own calls from its object's spec (Component.ownCalls), its target found from the control.</summary>
        public static readonly Dictionary<string, JArray> listeners = new Dictionary<string, JArray>();

        /// <summary>"Type.field" to the component whose object holds the ToggleGroup that the toggle (or each toggle) joins.</summary>
        public static readonly Dictionary<string, string> groups = new Dictionary<string, string>();

        /// <summary>"Type.field" to another field of the same component: the object the first holds is under the object the second holds.</summary>
        public static readonly Dictionary<string, string> parents = new Dictionary<string, string>();

        static readonly Assembly engineAssembly = typeof(Object).Assembly;

        internal static bool IsEngineType(Type t) { return t.Assembly == engineAssembly; }

        public static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && !IsEngineType(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || f.IsLiteral) continue;
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) yield return f;
                }
            }
        }

        internal static void Fill(Component c)
        {
            foreach (FieldInfo f in SerializedFields(c.GetType()))
            {
                try
                {
                    if (f.GetValue(c) == null && !f.IsDefined(typeof(HideInInspector), true) && !c.emptyFields.Contains(f.Name))
                    {
                        object value = MakeValue(c, f);
                        if (value != null) f.SetValue(c, value);
                    }
                    Wire(c, f.DeclaringType.Name + "." + f.Name, f.GetValue(c));
                }
                catch (Exception e)
                {
                    Debug.LogWarning("Could not fill " + c.GetType().Name + "." + f.Name + ": " + e.Message);
                }
            }
            foreach (FieldInfo f in SerializedFields(c.GetType()))
            {
                string under;
                if (!parents.TryGetValue(f.DeclaringType.Name + "." + f.Name, out under)) continue;
                Cloner.TransformOf((Object)f.GetValue(c)).SetParent(Cloner.TransformOf((Object)f.DeclaringType.GetField(under).GetValue(c)), false);
            }
            if (c.ownCalls != null) AddCalls(c, c, c.ownCalls);
        }

        /// <summary>What a saved scene holds on a control besides its values: its persistent calls and its toggle group.</summary>
        static void Wire(Component owner, string key, object value)
        {
            JArray calls;
            string holder;
            bool wired = listeners.TryGetValue(key, out calls), grouped = groups.TryGetValue(key, out holder);
            if (value == null || !(wired || grouped)) return;
            foreach (object control in value is IList ? (IList)value : new[] { value })
            {
                if (grouped)
                {
                    Component at = Lookup(owner, PrefabBuilder.FindType(holder));
                    ((UI.Toggle)control).group = at.GetComponent<UI.ToggleGroup>() ?? at.gameObject.AddComponent<UI.ToggleGroup>();
                }
                AddCalls(owner, control, calls);
            }
        }

        static void AddCalls(Component owner, object control, JArray calls)
        {
            foreach (JObject call in calls ?? new JArray())
            {
                string[] parts = ((string)call["call"]).Split('.');
                Component target = Lookup(owner, PrefabBuilder.FindType(string.Join(".", parts.Take(parts.Length - 1))));
                PropertyInfo e = control.GetType().GetProperty((string)call["event"] ?? (control.GetType().GetProperty("onClick") != null ? "onClick" : "onValueChanged"));
                Events.UnityEventBase unityEvent = (Events.UnityEventBase)e.GetValue(control);
                MethodInfo m = unityEvent.FindPersistentMethod(target.GetType(), parts.Last(), call["arg"] != null);
                object arg = call["arg"] == null ? null : PrefabBuilder.ReadField(call["arg"], m.GetParameters()[0].ParameterType);
                unityEvent.AddPersistentCall(target, m, arg);
            }
        }

        /// <summary>The owner itself, else the component of that type that Nearest finds.</summary>
        static Component Lookup(Component owner, Type t)
        {
            Component found = t.IsInstanceOfType(owner) ? owner : Nearest(owner, t);
            if (found == null) throw new ArgumentException("no " + t.Name + " for " + owner.GetType().Name);
            return found;
        }

        static object MakeValue(Component owner, FieldInfo f)
        {
            Type t = f.FieldType;
            string key = f.DeclaringType.Name + "." + f.Name;
            int count;
            counts.TryGetValue(key, out count);
            string carried;
            prefabs.TryGetValue(key, out carried);
            JArray specs;
            if (items.TryGetValue(key, out specs)) count = specs.Count;
            if (t.IsArray && t.GetArrayRank() == 1)
            {
                Array array = Array.CreateInstance(t.GetElementType(), count);
                for (int i = 0; i < count; i++) array.SetValue(specs != null ? Item(owner, t.GetElementType(), specs[i], f.Name + i) : NewElement(owner, t.GetElementType(), f.Name + i, carried), i);
                return array;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                Type e = t.GetGenericArguments()[0];
                for (int i = 0; i < count; i++) list.Add(specs != null ? Item(owner, e, specs[i], f.Name + i) : NewElement(owner, e, f.Name + i, carried));
                return list;
            }
            if (specs != null && typeof(Object).IsAssignableFrom(t)) return Item(owner, t, specs[0], f.Name);
            if (t.FullName == "UnityEngine.Events.UnityEventBase" || IsUnityEvent(t)) return t.IsAbstract ? null : Activator.CreateInstance(t);
            if (t == typeof(AnimationCurve)) return new AnimationCurve();
            if (!typeof(Object).IsAssignableFrom(t) || t.IsAbstract || t == typeof(Object)) return null;
            if (t == typeof(GameObject))
            {
                if (carried != null) return PrefabBuilder.BuildAsset(carried);
                GameObject child = NewChild(owner, f.Name).gameObject;
                string[] parts;
                if (children.TryGetValue(key, out parts)) foreach (string part in parts) child.AddComponent(PrefabBuilder.FindType(part));
                return child;
            }
            if (typeof(Component).IsAssignableFrom(t))
            {
                // The object's own or a parent's component of that type, as a view's part refers to its view; a
                // prefab holds no scene object: only a scene object's field gets the scene's object of that type.
                if (!IsEngineType(t) && carried == null)
                {
                    Component existing = Nearest(owner, t);
                    if (existing != null) return existing;
                }
                if (t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)) return null;
                return NewElement(owner, t, f.Name, carried);
            }
            return Activator.CreateInstance(t, true);
        }

        static bool IsUnityEvent(Type t)
        {
            for (Type b = t; b != null; b = b.BaseType) if (b.FullName == "UnityEngine.Events.UnityEventBase") return true;
            return false;
        }

        static object NewElement(Component owner, Type t, string name, string carried)
        {
            if (t == typeof(GameObject)) return Carry(NewChild(owner, name).gameObject, carried);
            if (typeof(Component).IsAssignableFrom(t))
            {
                if (t.IsAbstract) return null;
                Transform child = NewChild(owner, name);
                Component made = child.gameObject.AddComponent(t);
                Carry(child.gameObject, carried);
                return made;
            }
            if (typeof(Object).IsAssignableFrom(t) && !t.IsAbstract) return Activator.CreateInstance(t, true);
            return null;
        }

        static GameObject Carry(GameObject go, string carried)
        {
            if (carried != null) go.AddComponent(PrefabBuilder.FindType(carried));
            return go;
        }

        /// <summary>An item from its spec (a new child object) or its name (a child the object has).</summary>
        static object Item(Component owner, Type t, JToken spec, string name)
        {
            GameObject go;
            if (spec.Type == JTokenType.String)
            {
                go = owner.transform.Find((string)spec).gameObject;
            }
            else
            {
                go = PrefabBuilder.Build((JObject)spec, name, owner.gameObject.isAsset);
                go.transform.SetParent(owner.transform, false);
                go.SetActive((bool?)spec["active"] ?? true);
                if (!go.activeSelf) Cloner.FillTree(go);
            }
            if (t == typeof(GameObject)) return go;
            return go.GetComponent(t);
        }

        /// <summary>The owner's object's or a parent's component of that type, else (for a scene object) the loaded scene's.</summary>
        static Component Nearest(Component owner, Type t)
        {
            return InParents(owner, t) ?? (owner.gameObject.isAsset ? null : FindLoaded(t, owner));
        }

        static Component InParents(Component owner, Type t)
        {
            for (Transform p = owner.transform; p != null; p = p.parent)
            {
                foreach (Component c in p.gameObject.GetComponents(t)) if (c != owner) return c;
            }
            return null;
        }

        static Transform NewChild(Component owner, string name)
        {
            GameObject go = new GameObject(name);
            go.isAsset = owner.gameObject.isAsset;
            go.transform.SetParent(owner.transform, false);
            return go.transform;
        }

        /// <summary>The scene's object of that type; not one made for another field of the same owner (two fields, two objects).</summary>
        static Component FindLoaded(Type t, Component owner)
        {
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (go.transform.parent == owner.transform) continue;
                Component c = go.GetComponent(t);
                if (c != null) return c;
            }
            return null;
        }
    }
}
