// Stand-in for Unity's prefab and scene files: builds objects from the plain JSON form the project ships
// ({"components":[...], "tag":"...", "counts":{"Type.field":n}, "prefabs":{"Type.field":"Component"},
// "children":{"Type.field":["Component",...]}, "items":{"Type.field":[{spec} or "child name",...]}, "fields":{"Type.field":value},
// "listeners":{"Type.field":[{"call":"Component.method","arg":value,"event":"onEndEdit"}]}, "groups":{"Type.field":"Component"},
// "parents":{"Type.field":"otherField"}, "active":false, "parent":"scene object"}).
// A "listeners" key naming only a control type ("Button") wires this object's own control of that type (a control held in no field).
// A component held in a field's value is given as the name of a scene object made before it, as a saved scene refers to it;
// a field given null is left empty (the engine fills no reference there). "active":false builds the object (a scene object or an
// item) inactive; "parent" puts a scene object under another scene object of that name; "parents" puts the object a field holds
// under the object that another field of the same component holds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PrefabBuilder
    {
        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

        static readonly JsonSerializer fieldReader = JsonSerializer.Create(new JsonSerializerSettings { Converters = { new SceneObjectReference() } });

        /// <summary>Reads a component in a "fields" value from the name of the scene object that carries it.</summary>
        class SceneObjectReference : JsonConverter
        {
            public override bool CanConvert(Type type) { return typeof(Component).IsAssignableFrom(type); }

            public override bool CanWrite { get { return false; } }

            public override object ReadJson(JsonReader reader, Type type, object existing, JsonSerializer serializer)
            {
                GameObject go = EngineLoop.SceneObjects().FirstOrDefault(g => g.name == (string)reader.Value);
                return go == null ? null : go.GetComponent(type);
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) { throw new NotSupportedException(); }
        }

        internal static object ReadField(JToken value, Type type) { return value.ToObject(type, fieldReader); }

        public static Type FindType(string name)
        {
            Type found;
            if (typeCache.TryGetValue(name, out found)) return found;
            foreach (Assembly a in Assemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                found = types.FirstOrDefault(t => (t.FullName == name || t.Name == name) && typeof(Component).IsAssignableFrom(t));
                if (found != null) break;
            }
            if (found == null) throw new ArgumentException("No component type named " + name);
            typeCache[name] = found;
            return found;
        }

        /// <summary>The loaded assemblies and the others next to the program (the game's scripts may not be loaded yet).</summary>
        static IEnumerable<Assembly> Assemblies()
        {
            List<Assembly> all = AppDomain.CurrentDomain.GetAssemblies().ToList();
            foreach (string file in System.IO.Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                string name = System.IO.Path.GetFileNameWithoutExtension(file);
                if (all.Any(x => x.GetName().Name == name)) continue;
                try { all.Add(Assembly.Load(new AssemblyName(name))); }
                catch (Exception) { }
            }
            return all;
        }

        /// <summary>A prefab held by a GameObject field: not in the scene, carrying one component.</summary>
        internal static GameObject BuildAsset(string component)
        {
            JObject spec = new JObject();
            spec["components"] = new JArray(component);
            return Build(spec, component, true);
        }

        /// <summary>Builds an object from its spec. An asset wakes nothing; a scene object is left inactive for the caller to activate.</summary>
        public static GameObject Build(JObject spec, string name, bool asAsset)
        {
            Register(spec);
            GameObject go = new GameObject((string)spec["name"] ?? name);
            go.tag = (string)spec["tag"] ?? go.tag;
            go.isAsset = asAsset;
            go.SetActive(asAsset);
            foreach (JToken c in (JArray)spec["components"] ?? new JArray()) go.AddComponent(FindType((string)c));
            JObject own = spec["listeners"] as JObject;
            if (own != null) foreach (JProperty p in own.Properties().Where(q => !q.Name.Contains('.'))) go.GetComponent(FindType(p.Name)).ownCalls = (JArray)p.Value;
            JObject fields = spec["fields"] as JObject;
            if (fields != null)
            {
                foreach (JProperty p in fields.Properties())
                {
                    string[] parts = p.Name.Split('.');
                    Component target = go.GetComponent(FindType(parts[0]));
                    FieldInfo f = target.GetType().GetField(parts[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    f.SetValue(target, ReadField(p.Value, f.FieldType));
                    if (p.Value.Type == JTokenType.Null) target.emptyFields.Add(f.Name);
                }
            }
            return go;
        }

        static void Register(JObject spec)
        {
            JObject counts = spec["counts"] as JObject;
            if (counts != null) foreach (JProperty p in counts.Properties()) References.counts[p.Name] = (int)p.Value;
            JObject prefabs = spec["prefabs"] as JObject;
            if (prefabs != null) foreach (JProperty p in prefabs.Properties()) References.prefabs[p.Name] = (string)p.Value;
            JObject children = spec["children"] as JObject;
            if (children != null) foreach (JProperty p in children.Properties()) References.children[p.Name] = p.Value.ToObject<string[]>();
            JObject items = spec["items"] as JObject;
            if (items != null) foreach (JProperty p in items.Properties()) References.items[p.Name] = (JArray)p.Value;
            JObject listeners = spec["listeners"] as JObject;
            if (listeners != null) foreach (JProperty p in listeners.Properties().Where(q => q.Name.Contains('.'))) References.listeners[p.Name] = (JArray)p.Value;
            JObject groups = spec["groups"] as JObject;
            if (groups != null) foreach (JProperty p in groups.Properties()) References.groups[p.Name] = (string)p.Value;
            JObject parents = spec["parents"] as JObject;
            if (parents != null) foreach (JProperty p in parents.Properties()) References.parents[p.Name] = (string)p.Value;
        }

        /// <summary>A scene: every object is made first, then each wakes in order, so that references find each other.</summary>
        public static List<GameObject> BuildScene(JArray specs)
        {
            List<GameObject> built = new List<GameObject>();
            List<JObject> used = new List<JObject>();
            foreach (JToken s in specs)
            {
                JObject spec = s.Type == JTokenType.String ? new JObject(new JProperty("components", new JArray((string)s))) : (JObject)s;
                string name = (string)((JArray)spec["components"]).First;
                built.Add(Build(spec, name, false));
                used.Add(spec);
            }
            for (int i = 0; i < built.Count; i++)
            {
                if (used[i]["parent"] != null) built[i].transform.SetParent(built.First(g => g.name == (string)used[i]["parent"]).transform, false);
            }
            for (int i = 0; i < built.Count; i++) built[i].SetActive((bool?)used[i]["active"] ?? true);
            foreach (GameObject go in built) if (!go.activeSelf) Cloner.FillTree(go);
            return built;
        }
    }
}
