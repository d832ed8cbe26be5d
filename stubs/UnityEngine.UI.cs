// Stand-in for Unity's UI package (UnityEngine.UI): Behaviours whose fields simply hold their values.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class RawImage : Behaviour { }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class InputField : Behaviour { }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Scrollbar : Behaviour
    {
        public float value;
    }

    public class CanvasScaler : Behaviour
    {
        public float scaleFactor = 1;
    }
}
