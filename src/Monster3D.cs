/*
 * Picks the logic from the serialized mLogicType at init, attaching ML_3DNoob, ML_3DMove or
 * ML_3DTriggerMove. Any other value attaches none, and the death hook does nothing.
 */
using UnityEngine;

public class Monster3D : ObstacleBase
{
    [SerializeField]
    protected EMONSTER3D_LOGIC mLogicType;

    protected override void OnInit()
    {

        switch (mLogicType)
        {
            case EMONSTER3D_LOGIC.Noob:
                AttachObstacle(new ML_3DNoob());
                break;
            case EMONSTER3D_LOGIC.Move:
                AttachObstacle(new ML_3DMove());
                break;
            case EMONSTER3D_LOGIC.TriggerMove:
                AttachObstacle(new ML_3DTriggerMove());
                break;
        }
    }

    protected override void OnDead()
    {

    }

}
