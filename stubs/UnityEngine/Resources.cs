// Stand-in for Unity's Resources: reads the project's src/Resources folder (copied next to the program). Prefabs are small
// JSON files naming their components; text files are TextAssets; art (sprites, fonts, audio) is missing: blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly string content;

        public TextAsset() : this("") { }

        public TextAsset(string text) { content = text; }

        public string text { get { return content; } }
    }

    public static class Resources
    {
        /// <summary>The Resources folder; by default the one copied next to the program.</summary>
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly string[] audioFiles = { ".wav", ".mp3", ".ogg" };

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type type)
        {
            string key = path + "|" + type.FullName;
            Object cached;
            if (loaded.TryGetValue(key, out cached) && cached != null) return cached;
            Object result = Find(path, type);
            loaded[key] = result;
            return result;
        }

        static Object Find(string path, Type type)
        {
            string file = FileAt(path);
            bool isArt = type != typeof(Object) && type != typeof(GameObject) && type != typeof(TextAsset) && !typeof(Component).IsAssignableFrom(type);
            // Art types get a blank new instance even when no file exists at the path; Unity's
            // Resources.Load returns null for an asset it cannot find.
            if (isArt) return Blank(type, path);
            if (file == null) return null;
            string ext = Path.GetExtension(file).ToLowerInvariant();
            if (audioFiles.Contains(ext)) return type == typeof(Object) ? Blank(typeof(AudioClip), path) : null;
            string text = File.ReadAllText(file);
            if (type != typeof(TextAsset) && ext == ".json")
            {
                JObject spec = JToken.Parse(text) as JObject;
                if (spec != null && spec["components"] != null)
                {
                    GameObject prefab = PrefabBuilder.Build(spec, Path.GetFileName(path), true);
                    if (type == typeof(Object) || type == typeof(GameObject)) return prefab;
                    return prefab.GetComponent(type);
                }
            }
            if (type == typeof(Object) || type == typeof(TextAsset)) return new TextAsset(text) { name = Path.GetFileName(path) };
            return null;
        }

        static string FileAt(string path)
        {
            string dir = Path.Combine(root, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            string name = Path.GetFileName(path);
            // A name given with its extension also matches here; Unity's Resources.Load takes the
            // path without an extension.
            return Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name || Path.GetFileName(f) == name);
        }

        static Object Blank(Type type, string path)
        {
            if (type.IsAbstract) return null;
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = Path.GetFileName(path);
            return o;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(root, path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).Select(f => Load<T>(Path.Combine(path, Path.GetFileNameWithoutExtension(f)))).Where(o => o != null).ToArray();
        }
    }
}
