// Stand-in for Unity's UI components: only the members that src/ calls.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        float v;
        /// <summary>Kept between 0 and 1, a slider's default range.</summary>
        public float value { get { return v; } set { v = Mathf.Clamp01(value); } }
    }

    public class Button : Component { }
}
