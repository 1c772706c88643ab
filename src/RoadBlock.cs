/*
 * Static trap that decides on contact whether the running role is hurt. During a dash, with a
 * shield, or when the contact is outside the collision range, base handling takes over. Otherwise
 * the block deactivates and damages the role, unless an UpSide block is cleared in height.
 */
using UnityEngine;

public class RoadBlock :StaticTrapObstacle
{
    [SerializeField]
    public ERoadPass mRoadPassSide;

    /// <summary>
    /// Only forwards to the base perfect-score handling.
    /// </summary>
    protected override void OnGetPrefectScore()
    {
        base.OnGetPrefectScore();
    }

    protected override void OnGetItem (Vector3 deltaDis)
    {
        Role role = RoleService.Instance.GetRunningRole();
        if(null == role)
        {
            return;
        }

        if (mIsActive == true) 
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

                    // Example: if ZDepthCollisionDis.y were 2, a height gap of 1.5 scores perfect,
                    // 2 or more passes cleanly, and 1 or less hurts the role.
                    if(heightDis > 1 && heightDis < ZDepthCollisionDis.y)
                    {
                        GetPrefectScore();
                        isNeedToNotify = false; 
                    }
                    else if(heightDis >= ZDepthCollisionDis.y)
                    {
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
                // Deactivating here means the block scores or hurts only once.
                mIsActive = false;
            }
            else
            {
                base.OnGetItem(deltaDis);
            }
        }
    }
}
