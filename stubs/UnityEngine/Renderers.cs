// Stand-in for UnityEngine.MeshRenderer, SkinnedMeshRenderer, MeshFilter and Mesh (Unity engine):
// nothing is drawn; they hold what the game sets and reads. A mesh is a blank placeholder.
namespace UnityEngine
{
    public class MeshRenderer : Component
    {
        public Material sharedMaterial;
    }

    public class SkinnedMeshRenderer : Component
    {
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh = new Mesh();
    }

    public class Mesh : Object
    {
        public Bounds bounds;
    }
}
