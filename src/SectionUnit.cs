using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 路段单元: one built section: its root, where along the road it starts and ends, and the pieces
/// spawned for it.
/// </summary>
public class SectionUnit
{
    public Section pSection;
    public float mStartX;
    public float mEndX;
    public List<Transform> mGroups = new List<Transform>();
}
