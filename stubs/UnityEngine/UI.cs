// Stand-in for the Unity engine's UnityEngine.UI: the state of each widget, drawn by nothing.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;

        /// <summary>What a press calls, wired by the host's scene builder.</summary>
        public Action onClick;
    }

    /// <summary>Its value is kept within minValue..maxValue.</summary>
    public class Slider : Behaviour
    {
        float min;
        float max = 1;
        float current;

        public float minValue
        {
            get { return min; }
            set { min = value; this.value = current; }
        }

        public float maxValue
        {
            get { return max; }
            set { max = value; this.value = current; }
        }

        public float value
        {
            get { return current; }
            set { current = value < min ? min : value > max ? max : value; }
        }
    }
}
