// Stand-in for Unity's UI package (UnityEngine.UI): the members that the game's scripts use, and
// no drawing.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1f;
        public Color color = new Color(1f, 1f, 1f);

        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0f, 1f);
        }
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
