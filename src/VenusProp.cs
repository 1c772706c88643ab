/*
 * After the base pickup handling, calls GetStar on the running role and passes mGetScore to
 * UpdateScore.
 */
using UnityEngine;

public class VenusProp : PropsBase
{
    protected override void OnGetItem(float sqrDis)
    {
        base.OnGetItem(sqrDis);
        RoleService.Instance.GetRunningRole().GetStar();
        GameData.Instance.UpdateScore(mGetScore);
    }
}
