using UnityEngine;

public class MagnetProp : PropsBase
{
    protected override void OnGetItem(float sqrtDis)
    {
        if (mIsActive == true)
        {
            base.OnGetItem(sqrtDis);
            // Runs after base scoring, once per active pickup.
            RoleService.Instance.GetRunningRole().Magnet(mId);
        }
    }
}
