using UnityEngine;

/// <summary>
/// 3D monster; init and death hooks are empty, leaving all behaviour to the base class and attached
/// logic.
/// </summary>
public class Monster3D : ObstacleBase
{
    [SerializeField]
    protected EMONSTER3D_LOGIC mLogicType;

    protected override void OnInit()
    {

    }

    protected override void OnDead()
    {

    }

}
