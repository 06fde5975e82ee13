// Stand-in for the Unity engine (not rebuilt): PlayerPrefs kept in a dictionary and written as JSON to
// FilePath on Save (read on first use), so a value survives a restart.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string filePath = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_PREFS_FILE"))
            ? "PlayerPrefs.json" : Environment.GetEnvironmentVariable("GAME_PREFS_FILE");
        static Dictionary<string, object> values;

        // Stand-in only: where the values are kept; setting it forgets the loaded ones.
        public static string FilePath
        {
            get { return filePath; }
            set
            {
                filePath = value;
                values = null;
            }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(filePath)
                        ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(filePath))
                        : new Dictionary<string, object>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return Values.TryGetValue(key, out v) && (v is int || v is long) ? Convert.ToInt32(v) : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }

        public static void Save()
        {
            File.WriteAllText(filePath, JsonConvert.SerializeObject(Values));
        }
    }
}
