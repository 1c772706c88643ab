// Stand-in for UnityEngine.RectTransform, Rect and RectOffset (Unity engine): a UI object's size.
// Here it is a component beside the object's Transform; its rect is its size.
namespace UnityEngine
{
    public class RectTransform : Component
    {
        public Vector2 sizeDelta;

        public Rect rect
        {
            get { return new Rect(0f, 0f, sizeDelta.x, sizeDelta.y); }
        }

        public Vector3 localPosition
        {
            get { return transform.localPosition; }
            set { transform.localPosition = value; }
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class RectOffset
    {
        public int left;
        public int right;
    }
}
