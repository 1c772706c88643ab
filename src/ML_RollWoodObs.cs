/*
 * Logic for a rolling-log trap. An automatic log starts rolling as soon as the logic initialises;
 * a manual one starts after the role first touches the trigger collider. The following touch harms
 * the role unless it is invincible, and touches after that are ignored. Death recycles the
 * obstacle one frame later, and recycling re-shows the collider and resets the state to None.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 滚木障碍物。
/// </summary>
public class ML_RollWoodObs : ML_TrapStabObsLogic {
    /// <summary>
    /// 缓存的动画组件。
    /// </summary>
    protected Animation mAnimation = null;
    /// <summary>
    /// 缓存的滚木组件。
    /// </summary>
    protected RollWoodObs mRollWood = null;
    /// <summary>
    /// 缓存的碰撞盒对象。
    /// </summary>
    protected Transform mColliderObj = null;

    /// <summary>
    /// 构造函数。
    /// </summary>
    public ML_RollWoodObs() {
    }

    /// <summary>
    /// 初始化时。
    /// </summary>
    protected override void OnLogicInit() {
        base.OnLogicInit();

        mAnimation = mAttachObstacle.transform.GetComponentInChildren<Animation>();
        mRollWood = mAttachObstacle.transform.GetComponentInChildren<RollWoodObs>();
        // Requires a RollWoodObs child and a child named Collider; the Animation is optional
        // because StartAnim checks it.
        mColliderObj = mAttachObstacle.transform.Find("Collider");

        // Automatic logs need no trigger area, so the collider is hidden and the state starts at
        // Attack; mAnimation is not played on this path.
        if (mRollWood.TriggerType == EAttackItemTriggerType.Automatic) {   // 如果是自动触发
            mColliderObj.gameObject.SetActive(false);
            mRollWood.TriggerDown();
            mStabState = EStabState.Attack;
        }
    }

    /// <summary>
    /// 开始动画时。
    /// </summary>
    /// <param name="data">附件的数据。</param>
    protected override void StartAnim(ParamTable data) {
        base.StartAnim(data);

        if (null != mAnimation) {
            mAnimation.Play();
        }
        if (null != mRollWood) {
            mRollWood.TriggerDown();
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
            switch (mStabState) {
                case EStabState.None: {
                    if (null != mColliderObj) {
                        mColliderObj.gameObject.SetActive(false);
                    }
                    // The collider is hidden first so the trigger area cannot fire a second start.
                    mStabState = EStabState.Attack;

                    Action();
                    break;
                }
                case EStabState.Attack: {
                    // Without invincibility the role takes the hit; either way the state moves to
                    // End.
                    if (RoleService.Instance.GetRunningRole().InvincibleTime <= 0) {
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
    /// 死亡时。
    /// </summary>
    protected override void OnDead() {
        //呼吸之间挂掉
        base.OnDead();
        //直接回收
        if (null != mAttachObstacle) {
            // The coroutine runs on the attached obstacle and returns it to the pool after one
            // frame.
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
        // None makes a reused log wait for a touch again.
        mStabState = EStabState.None;
    }
}
