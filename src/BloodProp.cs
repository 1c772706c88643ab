/*
 * While active, runs the base pickup handling, then adds one HP at the pickup's position.
 */
using UnityEngine;

public class BloodProp : PropsBase
{
    protected override void OnGetItem(float sqrDis)
    {
        if (mIsActive == true)
        {
            base.OnGetItem(sqrDis);
            GameData.Instance.AddHp(1, transform.position);
        }
    }
}
