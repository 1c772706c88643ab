/*
 * Moving trap that, once triggered, can settle onto the ground below it, advances toward higher z,
 * and decides on contact whether the role is hurt. While active, each frame's position passes
 * through gravity, then move, then Apply. During a dash or with a shield, contact goes to base
 * handling. Otherwise a collision within range deactivates the trap and damages the role, unless
 * an UpSide trap is cleared in height.
 */
using UnityEngine;

public abstract class OrganTrapBase : DynamicTrapObstacle {

    [SerializeField]
    public ERoadPass mRoadPassSide ;
    [SerializeField]
    public bool   mUseGravity;
    protected Vector3 mRayCastOffset = new Vector3(0,5,0) ;
    [SerializeField]
    public float mRadius = 0.45f;
    protected override void MovingObstacle (float deltaTime)
    {
        if (mIsActive == false) {
            return;        
        }

        Vector3 currentPos = Process_Gravity(transform.position, deltaTime) ;

        currentPos = Process_Move(currentPos, deltaTime);

        Apply(currentPos);
    }
    protected virtual Vector3 Process_Gravity(Vector3 currentPos, float deltaTime)
    {
        if(mUseGravity)
        {
            RaycastHit hit;

            // Starting five units up lets the ray find ground that the trap sits on or has sunk
            // into. The ray only hits layer 13.
            if(Physics.Raycast(transform.position + mRayCastOffset, Vector3.down, out hit, float.MaxValue, (1 << 13)))
            {
                // Rest height is the hit point plus mRadius. For example, ground at y 2 gives y
                // 2.45 with the default radius.
                currentPos.y = hit.point.y + mRadius;
            }
            else 
            {
                // When no ground is found, the trap falls at a fixed ten units per second.
                currentPos.y -= 10 * deltaTime;
            }
        }
        
        return currentPos;
    }
    protected virtual Vector3 Process_Move(Vector3 currentPos, float deltaTime)
    {
        // Moves toward higher z, the opposite direction to the base DynamicTrapObstacle movement.
        currentPos.z += mMoveSpeed * deltaTime;

        return currentPos;
    }

    protected void Apply(Vector3 currentPos)
    {
        transform.position = currentPos;
    }

    protected override void OnGetItem(Vector3 deltaDis)
    {
        Role role = RoleService.Instance.GetRunningRole();
        if(null == role)        
        {
            return;
        }

        if(mIsActive == true)
        {
            if(GameData.Instance.DashTime > 0 || GameData.Instance.IsShield == true)
            {
                base.OnGetItem(deltaDis);
                return;
            }

            if(CalculateCollisionDistance(deltaDis))
            {   
                mIsPerfect = true;

                bool isNeedToNotify = true;
                float heightDis = Misc.Abs(deltaDis.y);
                switch(mRoadPassSide)
                {
                case ERoadPass.UpSide:
                    
                    // Example with mRadius 0.45 and ZDepthCollisionDis.y of 2: a height gap of 1
                    // earns a perfect score, 2.45 or more passes cleanly, and 0.45 or less, or
                    // anything from 2 up to 2.45, still hurts the role.
                    if(heightDis > mRadius && heightDis < ZDepthCollisionDis.y)
                    {
                        GetPrefectScore();
                        Debug.Log(heightDis);
                        isNeedToNotify = false; 
                    }
                    else if(heightDis >= ZDepthCollisionDis.y + mRadius)
                    {
                        Debug.Log(heightDis);
                        isNeedToNotify = false;
                    }

                    break;
                case ERoadPass.NoPass:
                    break;
                }
                if(isNeedToNotify)
                {
                    RoleService.Instance.GetRunningRole().TouchObstacle(true, mHitCostHP);
                }   

                mIsActive = false;
            }
        }
    }
}
