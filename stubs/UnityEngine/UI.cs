// A stand-in for the Unity engine, written for this project's scripts: the UI button's colours and
// TextMeshPro's text colour, as state only. Nothing is drawn.
using UnityEngine;

namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, selectedColor;
    }

    public class Button : Behaviour
    {
        public ColorBlock colors { get; set; }
    }
}

namespace TMPro
{
    public class TextMeshPro : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }
}
