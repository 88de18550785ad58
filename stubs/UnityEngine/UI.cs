// Stand-in for Unity's UI package (UnityEngine.UI), not Unity's code: texts, images, sliders and
// masks keep the values the game gives them; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }
    }

    public class Text : Graphic
    {
        public string text = "";
        public Font font;
        public TextAnchor alignment;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Slider : Behaviour
    {
        public float minValue, maxValue = 1, value;
    }

    public class Mask : Behaviour
    {
    }
}
