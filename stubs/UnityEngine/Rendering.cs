// Stand-in for the Unity engine's rendering types (Renderer, Material, textures, text, immediate GUI); a plain stand-in, not the engine itself: nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
        public Material(string name) { this.name = name; }
        public Material(Material source) { name = source.name; color = source.color; }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        [NonSerialized] bool ownMaterial;
        // Like the engine: the first read of material gives this renderer its own copy of the shared one.
        public Material material
        {
            get
            {
                if (!ownMaterial) { sharedMaterial = sharedMaterial != null ? new Material(sharedMaterial) : new Material("Default-Material"); ownMaterial = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; ownMaterial = false; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer
    {
        public float time = 5f, startWidth = 1f, endWidth = 1f;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }

    public class Sprite : Object { }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class GUIStyle
    {
    }

    public static class GUI
    {
        // STAND-IN: the labels drawn in the last OnGUI pass.
        public static readonly List<string> Labels = new List<string>();
        public static void Label(Rect position, string text, GUIStyle style) => Labels.Add(text);
    }
}
