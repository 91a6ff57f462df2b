// Stand-in for the engine's UI widgets: the values the scripts set and read; nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    /// <summary>The value is kept within minValue..maxValue.</summary>
    public class Slider : Behaviour
    {
        private float _value;
        public float minValue = 0f;
        public float maxValue = 1f;

        public float value
        {
            get { return Math.Clamp(_value, minValue, Math.Max(minValue, maxValue)); }
            set { _value = Math.Clamp(value, minValue, Math.Max(minValue, maxValue)); }
        }
    }
}
