using UnityEngine;

/// <summary>
/// 路段: the root of a built section; a role that falls below its dead position has left the road.
/// </summary>
public class Section : MonoBehaviour
{
    public Transform mDeadPosition;
}
