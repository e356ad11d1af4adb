// Stand-in for Unity's Instantiate: a copy of the object tree and its components, references inside the tree pointing
// at the copy, then Awake/OnEnable on the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class Cloner
    {
        internal static Transform TransformOf(Object o)
        {
            if (o is GameObject) return ((GameObject)o).transform;
            if (o is Component) return ((Component)o).transform;
            return null;
        }

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            if (source == null)
            {
                // Any other object, such as a texture or a ScriptableObject, gets a shallow member
                // copy that keeps its name without "(Clone)". Its arrays, lists and referenced
                // objects stay shared with the original. Unity instead gives the copy its own
                // serialized data and a "(Clone)" name.
                MethodInfo mc = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
                return (Object)mc.Invoke(original, null);
            }
            if (source.isAsset) FillTree(source);
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CopyTree(source, map);
            foreach (KeyValuePair<object, object> pair in map)
            {
                if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            }
            copy.name = source.name + "(Clone)";
            copy.transform.SetParent(parent, worldPositionStays);
            copy.SetActive(source.activeSelf || source.isAsset);
            return (Object)map[original];
        }

        /// <summary>Fills the references of a tree that is not woken (a prefab, or an object built inactive), as a saved file holds them.</summary>
        internal static void FillTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c.referencesFilled) continue;
                c.referencesFilled = true;
                References.Fill(c);
            }
            foreach (Transform child in go.transform.children.ToArray()) FillTree(child.gameObject);
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.SetActive(false);
            copy.tag = source.tag;
            copy.layer = source.layer;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = copy;
                cc.referencesFilled = true;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false);
                childCopy.SetActive(child.gameObject.activeSelf);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                bool engine = References.IsEngineType(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.Name == "children" || f.Name == "parentTransform") continue;
                    if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    if (f.IsNotSerialized) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
            Behaviour fb = from as Behaviour, tb = to as Behaviour;
            if (fb != null) tb.enabled = fb.enabled;
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            object mapped;
            if (map.TryGetValue(value, out mapped)) return mapped;
            Type t = value.GetType();
            for (Type b = t; b != null; b = b.BaseType)
            {
                if (b.FullName != "UnityEngine.Events.UnityEventBase") continue;
                // A copy keeps the saved (persistent) calls, aimed at the copy's components; runtime listeners stay behind.
                Events.UnityEventBase copy = (Events.UnityEventBase)Activator.CreateInstance(t, true);
                foreach (Events.UnityEventBase.PersistentCall call in ((Events.UnityEventBase)value).persistentCalls)
                    copy.AddPersistentCall((Object)Remap(call.target, map), call.method, call.argument);
                return copy;
            }
            if (t.IsArray)
            {
                Array a = (Array)value;
                Array c = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) c.SetValue(Remap(a.GetValue(i), map), i);
                return c;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object o in (IList)value) list.Add(Remap(o, map));
                return list;
            }
            // Anything else, such as an instance of a [Serializable] class, is passed over as it
            // is, so the original and the copy share one object, whereas Unity gives the copy its
            // own instance of such a class.
            return value;
        }
    }
}
