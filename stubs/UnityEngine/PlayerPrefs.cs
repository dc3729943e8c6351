// Stand-in for UnityEngine.PlayerPrefs (engine not available outside Unity): int, float and string values by key, persisted
// to PlayerPrefs.json in Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public class PlayerPrefs
    {
        private static Store store;

        private sealed class Store
        {
            [JsonIgnore]
            public string File;
            public Dictionary<string, int> Ints = new Dictionary<string, int>();
            public Dictionary<string, float> Floats = new Dictionary<string, float>();
            public Dictionary<string, string> Strings = new Dictionary<string, string>();
        }

        private static Store Current
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (store == null || store.File != file)
                {
                    store = System.IO.File.Exists(file) ? JsonConvert.DeserializeObject<Store>(System.IO.File.ReadAllText(file)) : new Store();
                    store.File = file;
                }
                return store;
            }
        }

        public static void SetInt(string key, int value) => Set(s => { Remove(s, key); s.Ints[key] = value; });

        public static void SetFloat(string key, float value) => Set(s => { Remove(s, key); s.Floats[key] = value; });

        public static void SetString(string key, string value) => Set(s => { Remove(s, key); s.Strings[key] = value ?? ""; });

        public static int GetInt(string key) => GetInt(key, 0);

        public static int GetInt(string key, int defaultValue) => Current.Ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static float GetFloat(string key) => GetFloat(key, 0f);

        public static float GetFloat(string key, float defaultValue) => Current.Floats.TryGetValue(key, out float value) ? value : defaultValue;

        public static string GetString(string key) => GetString(key, "");

        public static string GetString(string key, string defaultValue) => Current.Strings.TryGetValue(key, out string value) ? value : defaultValue;

        public static bool HasKey(string key) => Current.Ints.ContainsKey(key) || Current.Floats.ContainsKey(key) || Current.Strings.ContainsKey(key);

        public static void DeleteKey(string key) => Set(s => Remove(s, key));

        public static void DeleteAll() => Set(s => { s.Ints.Clear(); s.Floats.Clear(); s.Strings.Clear(); });

        public static void Save() => Set(s => { });

        private static void Remove(Store s, string key)
        {
            s.Ints.Remove(key);
            s.Floats.Remove(key);
            s.Strings.Remove(key);
        }

        /// <summary>
        /// Every setter, DeleteKey and DeleteAll write the whole store to the file at once, while
        /// Unity writes preferences to disk only on Save or when the application quits.
        /// </summary>
        private static void Set(System.Action<Store> change)
        {
            Store s = Current;
            change(s);
            System.IO.File.WriteAllText(s.File, JsonConvert.SerializeObject(s));
        }
    }
}
