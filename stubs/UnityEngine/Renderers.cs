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

        // Not in Unity: a prefab's way to give the placeholder mesh its size.
        public Vector3 meshSize
        {
            set { sharedMesh.bounds = new Bounds(Vector3.zero, value); }
        }
    }

    public class Mesh : Object
    {
        public Bounds bounds;
    }
}
