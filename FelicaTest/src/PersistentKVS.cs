/*
 * Keeps a string-keyed settings store in memory, loaded once from a JSON file in the application
 * data folder and rewritten whole on each save. The static constructor runs before any member is
 * used, so every method sees a ready dictionary. SetString persists at once, while RemoveKey
 * changes only memory until the next Save or SetString.
 */
using System.Collections.Generic;
using System.IO;

namespace FelicaTest
{
    public static class PersistentKVS
    {
        private static Dictionary<string, object> _kvs;
        private static readonly string FileName;

        static PersistentKVS()
        {
            FileName = Path.Combine(ApplicationData.ApplicationDataPath, "config.txt");
            if (File.Exists(FileName))
            {
                using (var sr = new StreamReader(FileName))
                {
                    var text = sr.ReadToEnd();
                    // The cast holds only when the file's top-level JSON value is an object.
                    _kvs = (Dictionary<string, object>) MiniJSON.Json.Deserialize(text);
                }
            }
            else _kvs = new Dictionary<string, object>();
        }

        public static bool ContainsKey(string key)
        {
            return _kvs.ContainsKey(key);
        }

        public static void SetString(string key, string value)
        {
            _kvs[key] = value;
            Save();
        }

        public static string GetString(string key)
        {
            // Throws when the key is absent; TryGetString handles optional keys.
            return (string) _kvs[key];
        }

        public static bool TryGetString(string key, out string value)
        {
            object v;
            var ret = _kvs.TryGetValue(key, out v);
            // On a miss v is null, so value becomes null and false is returned.
            value = (string) v;
            return ret;
        }

        public static void RemoveKey(string key)
        {
            if (ContainsKey(key)) _kvs.Remove(key);
        }

        public static void Save()
        {
            using (var sw = new StreamWriter(FileName))
            {
                sw.Write(MiniJSON.Json.Serialize(_kvs));
            }
        }
    }
}
