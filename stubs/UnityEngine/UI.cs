// Stand-in for the game engine's UI widgets (UnityEngine.UI); each sits on a RectTransform object.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
    }

    public class InputField : Component
    {
        public string text = string.Empty;
    }

    public class Button : Component { }

    public class Image : Component
    {
        float fill = 1f;

        /// <summary>Clamped to 0..1.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = System.Math.Clamp(value, 0f, 1f);
        }
    }
}
