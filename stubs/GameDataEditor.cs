// Replacement for the game-data-editor runtime: reads Resources/<name> JSON into DataDictionary and saves
// changed fields through PlayerPrefs under "<item key>_<field>". A custom field or list names other items by key.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace GameDataEditor
{
    public abstract class IGDEData
    {
        protected string _key;
        public string Key { get { return _key; } }
        public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);
        public abstract void LoadFromSavedData(string dataKey);
    }

    public static class GDEDataManager
    {
        public static Dictionary<string, object> DataDictionary = new Dictionary<string, object>();

        public static bool Init(string dataFileName)
        {
            TextAsset data = Resources.Load<TextAsset>(dataFileName);
            if (data == null)
            {
                Debug.LogError("GDE: no data file " + dataFileName);
                return false;
            }
            using (JsonDocument doc = JsonDocument.Parse(data.text))
            {
                DataDictionary = (Dictionary<string, object>)Convert(doc.RootElement);
            }
            return true;
        }

        private static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
                case JsonValueKind.Number: return e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                case JsonValueKind.String: return e.GetString();
                default: return null;
            }
        }

        public static bool Get(string key, out Dictionary<string, object> data)
        {
            data = DataDictionary.TryGetValue(key, out object value) ? value as Dictionary<string, object> : null;
            return data != null;
        }

        /// <summary>Clears the saved value of one field of an item, so its default from the data file applies again.</summary>
        public static void ResetToDefault(string itemName, string fieldName)
        {
            PlayerPrefs.DeleteKey(itemName + "_" + fieldName);
        }

        public static int GetInt(string key, int defaultVal) { return PlayerPrefs.GetInt(key, defaultVal); }
        public static void SetInt(string key, int val) { PlayerPrefs.SetInt(key, val); }
        public static float GetFloat(string key, float defaultVal) { return PlayerPrefs.GetFloat(key, defaultVal); }
        public static void SetFloat(string key, float val) { PlayerPrefs.SetFloat(key, val); }
        public static bool GetBool(string key, bool defaultVal) { return PlayerPrefs.GetInt(key, defaultVal ? 1 : 0) != 0; }
        public static void SetBool(string key, bool val) { PlayerPrefs.SetInt(key, val ? 1 : 0); }
        public static string GetString(string key, string defaultVal) { return PlayerPrefs.GetString(key, defaultVal); }
        public static void SetString(string key, string val) { PlayerPrefs.SetString(key, val); }

        public static List<int> GetIntList(string key, List<int> defaultVal)
        {
            if (!PlayerPrefs.HasKey(key)) return defaultVal;
            return JsonSerializer.Deserialize<List<int>>(PlayerPrefs.GetString(key));
        }

        public static void SetIntList(string key, List<int> val)
        {
            PlayerPrefs.SetString(key, JsonSerializer.Serialize(val));
        }

        /// <summary>A saved list of item keys, each item loaded from DataDictionary and its own saved fields.</summary>
        public static List<T> GetCustomList<T>(string key, List<T> defaultVal) where T : IGDEData, new()
        {
            if (!PlayerPrefs.HasKey(key)) return defaultVal;
            return JsonSerializer.Deserialize<List<string>>(PlayerPrefs.GetString(key)).Select(LoadItem<T>).ToList();
        }

        public static void SetCustomList<T>(string key, List<T> val) where T : IGDEData
        {
            PlayerPrefs.SetString(key, JsonSerializer.Serialize(val.Select(item => item.Key).ToList()));
        }

        internal static T LoadItem<T>(string itemKey) where T : IGDEData, new()
        {
            T item = new T();
            Get(itemKey, out Dictionary<string, object> dict);
            item.LoadFromDict(itemKey, dict);
            return item;
        }
    }

    public static class GDEDictionaryExtensions
    {
        public static bool TryGetInt(this Dictionary<string, object> dict, string key, out ObscuredInt result)
        {
            bool found = dict.TryGetValue(key, out object value) && value is double;
            result = found ? (int)(double)value : 0;
            return found;
        }

        public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out ObscuredFloat result)
        {
            bool found = dict.TryGetValue(key, out object value) && value is double;
            result = found ? (float)(double)value : 0f;
            return found;
        }

        public static bool TryGetBool(this Dictionary<string, object> dict, string key, out ObscuredBool result)
        {
            bool found = dict.TryGetValue(key, out object value) && value is bool;
            result = found && (bool)value;
            return found;
        }

        public static bool TryGetString(this Dictionary<string, object> dict, string key, out string result)
        {
            result = dict.TryGetValue(key, out object value) ? value as string : null;
            if (result == null) result = string.Empty;
            return value is string;
        }

        public static bool TryGetIntList(this Dictionary<string, object> dict, string key, out List<int> result)
        {
            bool found = dict.TryGetValue(key, out object value) && value is List<object>;
            result = found ? ((List<object>)value).Select(v => (int)(double)v).ToList() : new List<int>();
            return found;
        }

        /// <summary>The value under key is either the item itself (loaded under that key) or the key of another item.</summary>
        public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T result) where T : IGDEData, new()
        {
            result = null;
            if (!dict.TryGetValue(key, out object value)) return false;
            if (value is string itemKey)
            {
                if (!GDEDataManager.Get(itemKey, out _)) return false;
                result = GDEDataManager.LoadItem<T>(itemKey);
                return true;
            }
            if (!(value is Dictionary<string, object> item)) return false;
            result = new T();
            result.LoadFromDict(key, item);
            return true;
        }

        public static bool TryGetCustomList<T>(this Dictionary<string, object> dict, string key, out List<T> result) where T : IGDEData, new()
        {
            bool found = dict.TryGetValue(key, out object value) && value is List<object>;
            result = found ? ((List<object>)value).Select(v => GDEDataManager.LoadItem<T>((string)v)).ToList() : new List<T>();
            return found;
        }
    }
}
