/*
 * Trap obstacle that stays still until the running role comes within mTriggerDistance along z,
 * then moves on each item update. OnItemUpdate checks the distance while mStartMove is false. Only
 * OnInit clears the flag again, so once movement starts it continues. The base movement slides
 * toward lower z at mMoveSpeed units per second.
 */
using UnityEngine;

public abstract class DynamicTrapObstacle : TrapStabObsBase {

    [SerializeField]
    public float mMoveSpeed;
    [HideInInspector]
    protected bool mStartMove;
    [SerializeField]
    public float mTriggerDistance = 50f;
    protected override void OnInit()
    {
        base.OnInit();
        mStartMove = false;  
    }

    protected override void OnItemUpdate (float deltaTime)
    {
        base.OnItemUpdate (deltaTime);

        if(mStartMove == false)
        {
            CheckObstacleMove(deltaTime);
        }
        else 
        {
            MovingObstacle(deltaTime);
        }
    }

    protected void CheckObstacleMove(float deltaTime)
    {
        Role role = RoleService.Instance.GetRunningRole();

        if(null == role)
        {
            return; 
        }

        // Only the z gap counts. For example, an obstacle at z 120 and a role at z 75 are 45
        // apart, which is within the default 50.
        float currentObsToRoledist = Misc.Abs(transform.position.z - role.GetPos().z);

        if(currentObsToRoledist <= mTriggerDistance)
        {
            mStartMove = true; 
        }
    }

    protected virtual void MovingObstacle(float deltaTime)
    {
        Vector3 currentPos = transform.position;
        currentPos.z -= mMoveSpeed * deltaTime;
        transform.position = currentPos;
    }
}
