// Stand-in for the Unity engine's assets and inspector attributes (ScriptableObject, TextAsset, Resources, Range, SerializeField, Space); a plain stand-in, not the engine itself.
using System;
using System.IO;

namespace UnityEngine
{
    public class ScriptableObject : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public static class Resources
    {
        // Reads AppContext.BaseDirectory/Resources/<path>.json (or .txt/.bytes) as a TextAsset.
        public static T Load<T>(string path) where T : Object
        {
            if (!typeof(T).IsAssignableFrom(typeof(TextAsset))) return null;
            foreach (string ext in new[] { ".json", ".txt", ".bytes" })
            {
                string f = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                if (File.Exists(f)) return (T)(Object)new TextAsset(File.ReadAllText(f)) { name = Path.GetFileName(path) };
            }
            return null;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }
}
