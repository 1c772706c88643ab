/*
 * Logic for a missile trap. The child MissileStabObs launches at once when the trigger type is
 * Automatic; otherwise it launches on the role's first touch. The next touch harms the role.
 * mStabState moves from None to Attack to End, and recycling puts it back at None with the trigger
 * collider shown.
 */
using UnityEngine;

public class ML_MissileObs : ML_TrapStabObsLogic {
    /// <summary>
    /// 缓存的导弹组件。
    /// </summary>
    protected MissileStabObs mMissile = null;
    /// <summary>
    /// 缓存的碰撞盒对象。
    /// </summary>
    protected Transform mColliderObj = null;

    /// <summary>
    /// 构造函数。
    /// </summary>
    public ML_MissileObs() {
        
    }

    protected override void OnLogicInit() {
        base.OnLogicInit();

        mMissile = mAttachObstacle.transform.GetComponentInChildren<MissileStabObs>();
        mColliderObj = mAttachObstacle.transform.Find("Collider");
        // Requires both a MissileStabObs child and a child named Collider. An automatic missile
        // needs no trigger area, so the collider is hidden and the state jumps straight to Attack.
        if (mMissile.TriggerType == EAttackItemTriggerType.Automatic) {    // 如果是自动触发
            mColliderObj.gameObject.SetActive(false);
            mMissile.TriggerDown();
            mStabState = EStabState.Attack;
        }
    }

    protected override void StartAnim(ParamTable data) {
        base.StartAnim(data);

        if (null != mMissile) {
            mMissile.TriggerDown();
        }
    }

    /// <summary>
    /// 当通知触发进入时。
    /// </summary>
    /// <param name="thisGameObject">本对象。</param>
    /// <param name="collider">碰撞对象。</param>
    protected override void NotifyTriggerEnter(GameObject thisGameObject, Collider collider) {
        base.NotifyTriggerEnter(thisGameObject, collider);

        Role role = collider.gameObject.GetComponentInParent<Role>();
        if (null != role) {    //与角色碰撞时

            // Trace for a manual missile: the first role touch hides the collider and launches;
            // the second touch damages the role unless it is invincible; later touches do nothing.
            switch (mStabState) {
                case EStabState.None: {
                    if (null != mColliderObj) {
                        mColliderObj.gameObject.SetActive(false);
                    }
                    mStabState = EStabState.Attack;
                    Action();
                    break;
                }
                case EStabState.Attack: {
                    //已经开攻。
                    if (RoleService.Instance.GetRunningRole().InvincibleTime <= 0)
                    {
                        // Damage is skipped while invincibility time remains, yet the state still
                        // moves to End, so this missile cannot hurt the role afterwards.
                        role.TouchObstacle(true, 1);
                    }
                    mStabState = EStabState.End;
                    break;
                }
                case EStabState.End: {
                    //已经接触的后续操作
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 当回收对象时。
    /// </summary>
    protected override void OnRecycleObject()
    {
        base.OnRecycleObject();

        if (null != mColliderObj) {
            mColliderObj.gameObject.SetActive(true);
        }
        // Back to None, so a reused trap waits for a touch again.
        mStabState = EStabState.None;
    }
}
