// Stand-in for UnityEngine.UI (Unity UI): the components hold what the game sets, and the dump
// shows a text's text. Layout is not computed.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Sprite overrideSprite;
        public Color color = Color.white;
        public Material material;
        public float fillAmount = 1f;

        public void SetNativeSize()
        {
        }
    }

    public class Text : Behaviour
    {
        public string text = "";

        protected internal override string ToDumpString()
        {
            return "\"" + text + "\"";
        }
    }

    public class ScrollRect : Behaviour
    {
        public float horizontalNormalizedPosition;
        public float verticalNormalizedPosition;
        public Vector2 velocity;
    }

    public class RawImage : Behaviour
    {
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    /// <summary>The host's "type" command sets its text, as a player's typing would.</summary>
    public class InputField : Behaviour
    {
        public string text = "";

        protected internal override string ToDumpString()
        {
            return "\"" + text + "\"";
        }
    }

    public class HorizontalLayoutGroup : Behaviour
    {
        public RectOffset padding = new RectOffset();
        public float spacing;
    }

    public class LayoutElement : Behaviour
    {
        public float minWidth;
    }
}
