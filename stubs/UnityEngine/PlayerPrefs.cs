// Stand-in for Unity's PlayerPrefs: values kept in a JSON file whose path is a setting, so a restart finds them.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string path = Environment.GetEnvironmentVariable("GAME_PLAYERPREFS") ?? Path.Combine(Path.GetTempPath(), "game-playerprefs.json");
        static Dictionary<string, object> values;

        /// <summary>The file the values live in; setting it reads that file.</summary>
        public static string filePath
        {
            get { return path; }
            set { path = value; values = null; }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(path)
                        ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path)) ?? new Dictionary<string, object>()
                        : new Dictionary<string, object>();
                }
                return values;
            }
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            // Every SetInt or SetString rewrites the whole file at once, and so does DeleteKey,
            // whereas Unity keeps changes in memory until Save or a normal quit.
            Save();
        }

        static T Get<T>(string key, T defaultValue)
        {
            object v;
            if (!Values.TryGetValue(key, out v) || v == null) return defaultValue;
            try { return (T)Convert.ChangeType(v, typeof(T), System.Globalization.CultureInfo.InvariantCulture); }
            catch (Exception) { return defaultValue; }
        }

        public static void SetInt(string key, int value) { Set(key, value); }

        public static void SetString(string key, string value) { Set(key, value); }

        public static int GetInt(string key) { return Get(key, 0); }

        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }

        public static string GetString(string key) { return Get(key, ""); }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }

        public static void Save()
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(dir);
            File.WriteAllText(path, JsonConvert.SerializeObject(Values, Formatting.Indented));
        }
    }
}
