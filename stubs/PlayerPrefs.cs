// Stand-in for the Unity engine (UnityEngine): PlayerPrefs in a plain text file, one key a line
// ("i", "f" or "s", TAB, key, TAB, value; backslash escapes), written by Save and when the process ends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> data = new Dictionary<string, object>();
        static string file;

        static PlayerPrefs()
        {
            path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Save();
        }

        // setting it loads that file (none: no keys)
        public static string path
        {
            // Unity's PlayerPrefs has no such property. Setting it here clears every key held in
            // memory before the file is read, so values that were set and not saved are lost.
            set
            {
                file = value;
                data.Clear();
                if (!File.Exists(file)) return;
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] p = line.Split('\t');
                    if (p.Length != 3) continue;
                    string key = Unescape(p[1]), v = Unescape(p[2]);
                    if (p[0] == "i") data[key] = int.Parse(v);
                    else if (p[0] == "f") data[key] = float.Parse(v, Mathf.inv);
                    else data[key] = v;
                }
            }
        }

        public static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> p in data)
            {
                string type = p.Value is int ? "i" : p.Value is float ? "f" : "s";
                string v = p.Value is float ? ((float)p.Value).ToString("R", Mathf.inv) : p.Value.ToString();
                sb.Append(type).Append('\t').Append(Escape(p.Key)).Append('\t').Append(Escape(v)).Append('\n');
            }
            File.WriteAllText(file, sb.ToString());
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length) { c = s[++i]; c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c; }
                sb.Append(c);
            }
            return sb.ToString();
        }

        static T Get<T>(string key, T defaultValue) { object v; return data.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }
        public static int GetInt(string key) { return Get(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { data[key] = value; }
        public static string GetString(string key) { return Get(key, ""); }
        public static void SetString(string key, string value) { data[key] = value ?? ""; }
        public static bool HasKey(string key) { return data.ContainsKey(key); }
        public static void DeleteKey(string key) { data.Remove(key); }
    }
}
