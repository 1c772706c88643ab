// Stand-in for UnityEngine.Camera (Unity engine): no rendering, only where it stands and its view.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }
}
