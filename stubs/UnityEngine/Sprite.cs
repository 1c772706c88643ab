// Stand-in for UnityEngine.Sprite and Material (Unity engine): blank placeholders named after
// their paths.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }
}
