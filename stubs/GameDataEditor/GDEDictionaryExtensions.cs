// Stand-in for the Game Data Editor runtime: the TryGet extension methods the generated record
// classes in src/GameDataEditor use to read one field out of a record's default values.
// Each gives false and the type's default when the dictionary is null or lacks the key.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GameDataEditor
{
    public static class GDEDictionaryExtensions
    {
        public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool value)
        {
            value = false;
            object raw;
            if (!TryGetRaw(dict, key, out raw) || !(raw is bool)) return false;
            value = (bool)raw;
            return true;
        }

        public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int value)
        {
            value = 0;
            object raw;
            if (!TryGetRaw(dict, key, out raw) || !IsNumber(raw)) return false;
            value = Convert.ToInt32(raw, CultureInfo.InvariantCulture);
            return true;
        }

        public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float value)
        {
            value = 0f;
            object raw;
            if (!TryGetRaw(dict, key, out raw) || !IsNumber(raw)) return false;
            value = Convert.ToSingle(raw, CultureInfo.InvariantCulture);
            return true;
        }

        public static bool TryGetString(this Dictionary<string, object> dict, string key, out string value)
        {
            value = null;
            object raw;
            if (!TryGetRaw(dict, key, out raw)) return false;
            value = raw as string;
            return value != null;
        }

        static bool TryGetRaw(Dictionary<string, object> dict, string key, out object raw)
        {
            raw = null;
            return dict != null && dict.TryGetValue(key, out raw);
        }

        static bool IsNumber(object raw)
        {
            return raw is int || raw is double;
        }
    }
}
