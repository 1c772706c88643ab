using UnityEngine;

public class FruitProp : PropsBase
{
    protected override void OnGetItem(float sqrtDis)
    {
        // The star and UpdateScore calls run on every call, whatever mIsActive is.
        base.OnGetItem(sqrtDis);
        RoleService.Instance.GetRunningRole().GetStar();
        GameData.Instance.UpdateScore(mGetScore);
    }
}
