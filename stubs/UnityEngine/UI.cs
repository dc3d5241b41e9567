// Stand-in for the Unity engine's UI components (UnityEngine.UI); a plain stand-in, not the engine itself: nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }

    public class Slider : Selectable
    {
        public float minValue, maxValue = 1f;
        float val;
        public float value { get => val; set => val = Mathf.Clamp(value, minValue, maxValue); }
    }
}
