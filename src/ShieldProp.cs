/*
 * While active, runs the base pickup handling, then calls Shield on the running role.
 */
using UnityEngine;

public class ShieldProp : PropsBase
{
    protected override void OnGetItem(float sqrDis)
    {
        if (mIsActive == true)
        {
            base.OnGetItem(sqrDis);
            RoleService.Instance.GetRunningRole().Shield();
        }
    }
}
