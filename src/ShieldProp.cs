using UnityEngine;

/// <summary>
/// Shield is granted only while the prop is still active.
/// </summary>
public class ShieldProp : PropsBase
{
    protected override void OnGetItem(float sqrtDis)
    {
        if (mIsActive == true)
        {
            base.OnGetItem(sqrtDis);
            RoleService.Instance.GetRunningRole().Shield();
        }
    }
}
