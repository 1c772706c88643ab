/*
 * Lets the running role knock this obstacle away. During any of the role's three attack
 * animations, a close enough obstacle flies away after mFlyAwayDelay seconds. Outside an attack,
 * the obstacle is only deactivated, and the range for that is nearer.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 可以被角色攻击到的障碍物。
/// </summary>
public abstract class AttackableObstacle : ObstacleBase {
    /// <summary>
    /// 设置障碍物飞走的延迟。
    /// </summary>
    [SerializeField]
    public float mFlyAwayDelay = 0.2f;

    protected AttackableObstacle() {
    }
    
    protected override void OnGetItem(Vector3 deltaDis) {
        if (mIsActive) {
            Role role = RoleService.Instance.GetRunningRole();
            if (role.AnimController.CurAnimState == EnumDataDef.AnimState.Attack1 || role.AnimController.CurAnimState == EnumDataDef.AnimState.Attack2 || role.AnimController.CurAnimState == EnumDataDef.AnimState.Attack3) {
                // Attack reach: an offset of (2, 0, 4) has |x| = 2 <= 3 and a squared length of 20
                // <= 25, so the obstacle flies. Outside an attack, the same offset fails the 0.8
                // test. Clearing mIsActive stops the check from firing again.
                if (Misc.Abs(deltaDis.x) <= 3f && deltaDis.sqrMagnitude <= 25) {
                    StartCoroutine(WaitForAttack());
                    mIsActive = false;
                }
            } else {
                if (Misc.Abs(deltaDis.x) <= 0.8f && deltaDis.sqrMagnitude <= 16) {
                    mIsActive = false;
                }
            }
        }
    }

    /// <summary>
    /// 等待攻击时。
    /// </summary>
    /// <returns></returns>
    private IEnumerator WaitForAttack() {
        yield return new WaitForSeconds(mFlyAwayDelay);
        FlyAway();
    }
}
