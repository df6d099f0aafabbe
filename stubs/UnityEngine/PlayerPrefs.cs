// Stand-in for the Unity engine (UnityEngine): PlayerPrefs kept in a text file, one "type key value"
// line each, so progress outlives a run.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string path = "PlayerPrefs.prefs";
        static Dictionary<string, object> values;

        // Host side: where the prefs are kept.
        public static string FilePath
        {
            get { return path; }
            // Setting the path drops the loaded values, so the next read loads the new file;
            // Unity's PlayerPrefs has no such property.
            set { path = value; values = null; }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (!File.Exists(path)) return values;
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] p = line.Split('\t');
                    if (p.Length != 3) continue;
                    string key = Unescape(p[1]);
                    if (p[0] == "i") values[key] = int.Parse(p[2], CultureInfo.InvariantCulture);
                    else if (p[0] == "f") values[key] = float.Parse(p[2], CultureInfo.InvariantCulture);
                    else values[key] = Unescape(p[2]);
                }
                return values;
            }
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }

        // A missing key, or one of another type, reads the default.
        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> p in Values)
            {
                string type = p.Value is int ? "i" : p.Value is float ? "f" : "s";
                string text = p.Value is string s ? Escape(s) : Convert.ToString(p.Value, CultureInfo.InvariantCulture);
                lines.Add(type + "\t" + Escape(p.Key) + "\t" + text);
            }
            File.WriteAllLines(path, lines);
        }

        static void Set(string key, object value)
        {
            // Every set rewrites the whole file at once, unlike Unity, which keeps changes in
            // memory until Save is called or the application quits.
            Values[key] = value;
            Save();
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

        static string Unescape(string s)
        {
            System.Text.StringBuilder b = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c);
            }
            return b.ToString();
        }
    }
}
