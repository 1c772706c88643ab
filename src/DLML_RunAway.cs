/*
 * DLML_Move slides its obstacle left at mRunSpeed per second once its animation has started and
 * the obstacle is active. It holds the obstacle on ground found by a downward raycast against
 * layer 13. DLML_RunAway uses this unchanged.
 */
using UnityEngine;

public abstract class DLML_Move : MonsterLogic
{
    protected override void UpdateAction(float deltaTime, float dis, Vector3 disVec)
    {
        base.UpdateAction(deltaTime, dis, disVec);

        if (       null != mAnimationState  
               && mAnimationState.time > 0f
               && mAttachObstacle.pIsActive)
        {
            var pos = mAttachObstacle.transform.position;
            RaycastHit layerHit;
            var found = Physics.Raycast(   mAttachObstacle.transform.position + mRayCastOffset
                                         , Vector3.down
                                         , out layerHit
                                         , float.MaxValue
                                         , 1 << 13);

            if (found)
                pos.y = layerHit.point.y + 1.062f;
            else
                pos.y = pos.y - 10 * deltaTime;

            pos.x = pos.x - mAttachObstacle.mRunSpeed * deltaTime;
            mAttachObstacle.transform.position = pos;
        }
    }
}

public class DLML_RunAway : DLML_Move
{
}
