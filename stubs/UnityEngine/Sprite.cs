// Stand-in for UnityEngine.Sprite (Unity engine): a blank placeholder named after its path.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
