/*
 * Runs a boss attack phase. After activation the boss offset is eased back to the start position
 * over resetTime. After that, on each frame that a ray from the boss toward the running role hits
 * layer 12, the phase walks atkActionList in order: it spawns one attack item per action and waits
 * that action's waitForNext before the next one. A timer callback advances the action index, and
 * the update loop re-arms the same timer for the new action. When the phase time runs out, a
 * random roll over logicList picks the next phase.
 */
using System.Collections.Generic;
using UnityEngine;

public class BL_Attack : BossLogic
{
    protected const string TAG = "BossAtk";
    protected BL_AttackData mData;

    // 动作数据索引
    protected int mCurrentActionId;

    // 攻击间隔计时器
    protected Timer AttackTimer;

    // 攻击单位列表
    private List<TrapStabObsBase> mAttackItemList = new List<TrapStabObsBase>();

    public BL_Attack()
    {
        mLogicType = EBossLogicType.Attack;
    }

    protected override void OnLogicInit()
    {
        base.OnLogicInit();

        mData = CfgCollectorManager.Instance.pBossLogicAttackCfgReader.GetData(mLogicId);

        mDuration = mData.duration;
        mResetTime = mData.resetTime;
        mStartPos = mData.startPos;
    }

    protected override void OnActivity()
    {
        base.OnActivity();

        // Clearing the index and the timer lets a reused instance replay the action list from the
        // first action.
        mCurrentActionId = 0;
        AttackTimer = null;
        mAttackItemList.Clear();

        PlayRun();
    }


    protected override void OnUpdatePosition(Vector3 originalPos, float deltaTime)
    {
        base.OnUpdatePosition(originalPos, deltaTime);

        mResetTimePass += deltaTime;
        if (mResetTimePass < mResetTime)
        {
            // The lerp starts from the current offset each frame, with t = elapsed / resetTime, so
            // the gap closes faster and faster. With resetTime 1 and 0.5 s elapsed, the boss
            // covers half of the remaining gap that frame. A resetTime of 0 skips this branch.
            mBoss.pMovePos = Vector3.Lerp(mBoss.pMovePos, mStartPos, mResetTimePass / mResetTime);
        }
        else
        {
            Vector3 dir = originalPos - mAttachObstacle.transform.position;
            dir.Normalize();

            // 处理位置及下一步逻辑
            if (Physics.Raycast(mAttachObstacle.transform.position, dir, out mHit, 50.0f, (1 << 12)))
            {
                // Phase time only builds up while the ray hits, so frames without a hit pause both
                // the attacks and the countdown.
                mTimePass += deltaTime;

                // mDuration includes the reset time. With duration 10 and resetTime 2, attacks run
                // for 8 s of hit time.
                if (mTimePass + mResetTime < mDuration)
                {
                    if (mData.atkActionList.Count > mCurrentActionId)
                    {
                        // First action: the timer is created with action 0's wait and action 0
                        // spawns at once. When that wait ends, CreateNextAtk moves the index to 1.
                        if (AttackTimer == null)
                        {
                            /// 创建计时器
                            AttackTimer = Timer.CreateTimer(mData.atkActionList[mCurrentActionId].waitForNext, CreateNextAtk, null);
                            // 创建攻击实体
                            CreateAttackItem(mData.atkActionList[mCurrentActionId].atkId, mData.atkActionList[mCurrentActionId].localPos);
                        }
                        else if (AttackTimer.pIsFinish)
                        {
                            // A finished timer means the index has already advanced, so the timer
                            // is reused with the new action's wait and that action spawns. Once
                            // the index passes the last action, nothing more spawns in this phase.
                            AttackTimer.SetTotalTime(mData.atkActionList[mCurrentActionId].waitForNext);
                            AttackTimer.Reset();
                            // 创建攻击实体
                            CreateAttackItem(mData.atkActionList[mCurrentActionId].atkId, mData.atkActionList[mCurrentActionId].localPos);
                        }
                    }

                    if (AttackTimer != null)
                    {
                        AttackTimer.Update(deltaTime);
                    }
                }
                else
                {
                    // The first logicList row whose start–end range holds the roll becomes the
                    // next phase. If no row matches, nothing switches and a new roll is made next
                    // frame.
                    int random = RandomHelper.GetRandom(RANDOM_RANGE);

                    for (int i = 0; i < mData.logicList.Count; ++i)
                    {
                        if (mData.logicList[i].probabilityStart <= random && mData.logicList[i].probabilityEnd >= random)
                        {
                            mBoss.ActivityLogic((EBossLogicType)mData.logicList[i].logicType, mData.logicList[i].logicId);
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 创建下一次攻击
    /// </summary>
    /// <param name="table"></param>
    private void CreateNextAtk(ParamTable table)
    {
        // Only advances the index. The spawn for the new index happens on the next update that
        // finds the timer finished.
        mCurrentActionId++;
    }

    /// <summary>
    /// 创建攻击单位
    /// </summary>
    /// <param name="atkItemId"></param>
    /// <param name="localPos"></param>
    private void CreateAttackItem(int atkItemId, Vector3 localPos)
    {
        // PlayAttack returns early while the shared state is already Attack, so spawns that follow
        // each other closely do not restart the clip.
        PlayAttack();

        Transform itemTransform = SpawnManager.Instance.SpawnItem(TAG, atkItemId, 1);
        // Parenting to the boss turns localPos into an offset from the boss, so the item moves
        // with it.
        itemTransform.parent = mBoss.transform;
        itemTransform.localPosition = localPos;

        TrapStabObsBase item = itemTransform.GetComponentInChildren<TrapStabObsBase>();
        // Items without a TrapStabObsBase in their hierarchy are still spawned and placed, but are
        // not initialised or tracked.
        if (null != item)
        {
            item.Init();
            mAttackItemList.Add(item);
        }
    }
}
