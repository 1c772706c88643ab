/*
 * Picks the logic for the monster from the serialized mLogicType when the obstacle initialises,
 * attaching ML_Noob, ML_Move or ML_TriggerMove. Any other value attaches none, and its own death
 * hook does nothing.
 */
using UnityEngine;

public class Monster2D : ObstacleBase
{
    [SerializeField]
    protected EMONSTER2D_LOGIC mLogicType;

    public EMONSTER2D_LOGIC pLogicType { get { return mLogicType; } }

    protected override void OnInit()
    {
        switch (mLogicType)
        {
            case EMONSTER2D_LOGIC.Noob:
                AttachObstacle(new ML_Noob());
                break;
            case EMONSTER2D_LOGIC.Move:
                AttachObstacle(new ML_Move());
                break;
            case EMONSTER2D_LOGIC.TriggerMove:
                AttachObstacle(new ML_TriggerMove());
                break;
        }
    }

    protected override void OnDead()
    {
    }
}
