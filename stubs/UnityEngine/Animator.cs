// Stand-in for UnityEngine.Animator (Unity engine): the name hash of states and parameters.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public static int StringToHash(string name)
        {
            return name.GetHashCode();
        }

        // No controller plays here yet: a trigger is taken and nothing follows.
        public void SetTrigger(string name)
        {
        }
    }
}
