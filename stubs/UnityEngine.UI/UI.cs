// Stand-in for UnityEngine.UI's Image and Text (Unity UI): they hold what the game sets, and the
// dump shows a text's text.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text = "";

        protected internal override string ToDumpString()
        {
            return "\"" + text + "\"";
        }
    }
}
