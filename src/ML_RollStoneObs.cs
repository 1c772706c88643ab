/*
 * Logic for a rolling-stone trap. The stone starts along its path at once when the trigger type is
 * Automatic; otherwise its animation and path start on the role's first touch of the trigger
 * collider. A later touch plays the stone's hit effect and harms the role unless it is invincible.
 * Dying or recycling returns the obstacle to the pool, and recycling shows the collider again with
 * the state reset to None.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 滚石障碍物。
/// </summary>
public class ML_RollStoneObs : ML_TrapStabObsLogic {
    /// <summary>
    /// 缓存的动画组件。
    /// </summary>
    protected Animation mAnimation = null;
    /// <summary>
    /// 缓存的滚石组件。
    /// </summary>
    protected RollStoneObs mRollStone = null;
    /// <summary>
    /// 缓存的碰撞盒对象。
    /// </summary>
    protected Transform mColliderObj = null;

    /// <summary>
    /// 构造函数。
    /// </summary>
    public ML_RollStoneObs() {
    }

    /// <summary>
    /// 初始化时。
    /// </summary>
    protected override void OnLogicInit() {
        base.OnLogicInit();

        mAnimation = mAttachObstacle.transform.GetComponentInChildren<Animation>();
        mRollStone = mAttachObstacle.transform.GetComponentInChildren<RollStoneObs>();
        // Requires a RollStoneObs child and a child named Collider. The Animation may be missing,
        // since StartAnim checks it for null.
        mColliderObj = mAttachObstacle.transform.Find("Collider");

        // An automatic stone hides the trigger area and goes straight to Attack; this path calls
        // TriggerDown but does not play mAnimation.
        if (mRollStone.TriggerType == EAttackItemTriggerType.Automatic) {    // 如果是自动触发
            mColliderObj.gameObject.SetActive(false);
            mRollStone.TriggerDown();
            mStabState = EStabState.Attack;
        }
    }

    /// <summary>
    /// 开始动画时。
    /// </summary>
    /// <param name="data">附加的数据。</param>
    protected override void StartAnim(ParamTable data) {
        base.StartAnim(data);

        if (null != mAnimation) {
            mAnimation.Play();
        }
        if (null != mRollStone) {
            mRollStone.TriggerDown();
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
        if (null != role) {    // 与角色碰撞时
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
                    // Called before the damage check. With invincibility active it removes the
                    // stone; otherwise the stone keeps rolling.
                    mRollStone.PlayHittedEffect();
                    if (RoleService.Instance.GetRunningRole().InvincibleTime <= 0) {
                        role.TouchObstacle(true, 1);
                    }
                    // End limits each stone to one hit on the role per use.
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
    /// 死亡时。
    /// </summary>
    protected override void OnDead() {
        //呼吸之间挂掉
        base.OnDead();
        //直接回收
        if (null != mAttachObstacle) {
            // Recycle waits one frame, since yield return 0 resumes on the next frame, and then
            // returns the obstacle.
            mAttachObstacle.StartCoroutine(Recycle());
        }
    }

    /// <summary>
    /// 回收时。
    /// </summary>
    protected override IEnumerator Recycle() {
        yield return 0;
        if (null != mAttachObstacle) {
            mAttachObstacle.Recycle(true);
        }
    }

    /// <summary>
    /// 当回收对象时。
    /// </summary>
    protected override void OnRecycleObject() {
        base.OnRecycleObject();

        if (null != mColliderObj) {
            mColliderObj.gameObject.SetActive(true);
        }
        // A reused trap again waits for a touch.
        mStabState = EStabState.None;
    }
}
