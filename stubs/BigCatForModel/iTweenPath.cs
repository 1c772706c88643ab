// Stand-in for BigCatForModel.iTweenPath (the iTween path editor asset): marks a path; the scripts
// read its points from the children of its transform.
using UnityEngine;

namespace BigCatForModel
{
    public class iTweenPath : MonoBehaviour
    {
    }
}
