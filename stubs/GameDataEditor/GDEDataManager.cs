// Stand-in for the GameDataEditor runtime: loads the game data JSON (item key -> fields, each
// item naming its schema in _gdeSchema) and builds the generated GDE<Schema>Data classes from it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public static class GDEDataManager
    {
        static Dictionary<string, Dictionary<string, JsonElement>> s_items = new Dictionary<string, Dictionary<string, JsonElement>>();

        public static bool Init(string p_resourcePath)
        {
            TextAsset data = Resources.Load<TextAsset>(p_resourcePath);
            if (data == null) return false;
            s_items = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, JsonElement>>>(data.text);
            return true;
        }

        /// <summary>One T, built through its (string key) constructor, for every item of T's schema.</summary>
        public static List<T> GetAllItems<T>()
        {
            string schema = typeof(T).Name.Substring(3, typeof(T).Name.Length - 7);
            return s_items.Where(item => item.Value.TryGetValue("_gdeSchema", out JsonElement s) && s.GetString() == schema)
                .Select(item => (T)Activator.CreateInstance(typeof(T), item.Key)).ToList();
        }

        public static string GetString(string p_key, string p_field)
        {
            return field(p_key, p_field)?.GetString();
        }

        public static List<string> GetStringList(string p_key, string p_field)
        {
            return field(p_key, p_field)?.EnumerateArray().Select(e => e.GetString()).ToList() ?? new List<string>();
        }

        static JsonElement? field(string p_key, string p_field)
        {
            return s_items.TryGetValue(p_key, out var item) && item.TryGetValue(p_field, out JsonElement value) ? value : null;
        }
    }
}
