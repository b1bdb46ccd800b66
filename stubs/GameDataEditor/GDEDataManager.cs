// Stand-in for the Game Data Editor runtime: GDEDataManager, the store the generated record
// classes in src/GameDataEditor read and write. Defaults come from the game's JSON data file
// (an object of records, each an object of fields); saved values live in UnityEngine.PlayerPrefs
// under the names the records give ("<key>_<field>"), bools as int 1/0.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public static class GDEDataManager
    {
        static Dictionary<string, Dictionary<string, object>> records = new Dictionary<string, Dictionary<string, object>>();

        /// <summary>
        /// Reads Resources/&lt;name&gt;.json beside the built game (a rooted name reads that file)
        /// and replaces the records held.
        /// </summary>
        public static bool Init(string name)
        {
            records = new Dictionary<string, Dictionary<string, object>>();
            string path = Path.Combine(Application.dataPath, "Resources", name + ".json");
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
            {
                foreach (JsonProperty record in doc.RootElement.EnumerateObject())
                {
                    Dictionary<string, object> fields = new Dictionary<string, object>();
                    foreach (JsonProperty field in record.Value.EnumerateObject())
                        fields[field.Name] = ToValue(field.Value);
                    records[record.Name] = fields;
                }
            }
            return true;
        }

        static object ToValue(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number:
                    int i;
                    if (e.TryGetInt32(out i)) return i;
                    return e.GetDouble();
                default: return null;
            }
        }

        /// <summary>A copy of the record's defaults; null and false when the key is unknown.</summary>
        public static bool Get(string key, out Dictionary<string, object> dict)
        {
            Dictionary<string, object> found;
            if (records.TryGetValue(key, out found))
            {
                dict = new Dictionary<string, object>(found);
                return true;
            }
            dict = null;
            return false;
        }

        public static bool GetBool(string key, bool defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
        }

        public static void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return PlayerPrefs.GetFloat(key, defaultValue);
        }

        public static void SetFloat(string key, float value)
        {
            PlayerPrefs.SetFloat(key, value);
        }

        public static string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        /// <summary>Deletes the saved "&lt;itemName&gt;_&lt;fieldName&gt;", so reads fall back to the default.</summary>
        public static void ResetToDefault(string itemName, string fieldName)
        {
            PlayerPrefs.DeleteKey(itemName + "_" + fieldName);
        }
    }
}
