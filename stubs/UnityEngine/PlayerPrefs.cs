// Stands in for Unity's PlayerPrefs: int, float and string values by key, kept in a JSON file that
// EngineHost.SetPaths points at (written on every change and on Save). Reading a key as another type than
// it was written gives the default, as Unity does.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        internal static void Load(string path)
        {
            file = path;
            values = new Dictionary<string, object>();
            if (!File.Exists(path)) return;
            foreach (var p in JObject.Parse(File.ReadAllText(path)).Properties())
            {
                var v = (JObject)p.Value;
                string type = (string)v["t"];
                values[p.Name] = type == "i" ? (object)(int)v["v"] : type == "f" ? (object)(float)v["v"] : (string)v["v"];
            }
        }

        public static void Save()
        {
            // Until Load has set a file, values live only in memory and Save writes nothing;
            // Unity's Save always stores them.
            if (file == null) return;
            var o = new JObject();
            foreach (var kv in values)
                o[kv.Key] = new JObject { ["t"] = kv.Value is int ? "i" : kv.Value is float ? "f" : "s", ["v"] = JToken.FromObject(kv.Value) };
            File.WriteAllText(file, o.ToString(Formatting.None));
        }

        static void Set(string key, object value) { values[key] = value; Save(); }
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) { if (values.Remove(key)) Save(); }
    }
}
