/*
 * While active, runs the base pickup handling, then starts the running role's magnet with this
 * prop's id.
 */
using UnityEngine;

public class MagnetProp : PropsBase
{
    protected override void OnGetItem(float sqrDis)
    {
        if (mIsActive == true)
        {
            base.OnGetItem(sqrDis);
            RoleService.Instance.GetRunningRole().Magnet(mId);
        }
    }
}
