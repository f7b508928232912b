// Stands in for UnityEngine.PlayerPrefs: kept in memory, written to PlayerPrefs.json in
// Application.persistentDataPath on Save and at quit, read back at EngineHost.Reset.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public class PlayerPrefs
    {
        internal const string FileName = "PlayerPrefs.json";

        sealed class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Store s_Store = new Store();

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, FileName); } }

        internal static void Load()
        {
            s_Store = new Store();
            string path = FilePath;
            if (Application.persistentDataPath.Length == 0 || !File.Exists(path)) return;
            Store loaded = JsonSerializer.Deserialize<Store>(File.ReadAllText(path));
            if (loaded != null) s_Store = loaded;
        }

        static void Remove(string key)
        {
            s_Store.Ints.Remove(key);
            s_Store.Floats.Remove(key);
            s_Store.Strings.Remove(key);
        }

        public static void SetInt(string key, int value)
        {
            Remove(key);
            s_Store.Ints[key] = value;
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return s_Store.Ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Remove(key);
            s_Store.Strings[key] = value ?? "";
        }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return s_Store.Strings.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void DeleteAll() { s_Store = new Store(); }

        public static void Save()
        {
            // With an empty persistentDataPath nothing is written and prefs last only in memory,
            // unlike Unity, which always saves to the platform's own storage.
            if (Application.persistentDataPath.Length == 0) return;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(s_Store, new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
