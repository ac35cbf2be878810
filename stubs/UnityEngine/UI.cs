// Stand-in for the Unity engine's UI module: the fields that src/ reads and writes. Not Unity's code.
namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text = "";
        public Color color;
    }

    public class Image : Behaviour {
        public Sprite overrideSprite;
        public Color color;
    }

    public class Slider : Behaviour {
        public float value, maxValue;
        public RectTransform fillRect;
    }

    public class InputField : Behaviour {
        public string text = "";
    }
}
