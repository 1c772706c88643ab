// Stand-in for UnityEngine.AndroidJavaClass and AndroidJavaObject (Unity engine): the Java bridge,
// which no platform here has.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
    }
}
