// Stand-in for the Unity engine's asset and data services: JsonUtility (through
// System.Text.Json), Resources (files under Resources/ beside the program; art is missing, so a
// loaded Sprite is blank), TextAsset, Sprite and the HideInInspector attribute.
using System;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions s_options = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object p_object) => JsonSerializer.Serialize(p_object, p_object.GetType(), s_options);
        public static T FromJson<T>(string p_json) => JsonSerializer.Deserialize<T>(p_json, s_options);
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Sprite : Object
    {
    }

    public class ResourceRequest
    {
        internal int frame;
        public Object asset;
        public bool isDone => EngineLoop.frameCount > frame;
    }

    public static class Resources
    {
        public static T Load<T>(string p_path) where T : TextAsset, new()
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", p_path + ".json");
            return File.Exists(file) ? new T { name = p_path, text = File.ReadAllText(file) } : null;
        }

        public static ResourceRequest LoadAsync<T>(string p_path) where T : Sprite, new()
        {
            return new ResourceRequest { frame = EngineLoop.frameCount, asset = new T { name = p_path } };
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
