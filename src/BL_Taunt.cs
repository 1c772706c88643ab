/*
 * Runs the boss taunt phase. Activation may set the boss-come-up flag and send a guide check
 * message. Updates ease the offset back to startPos over resetTime. After that, while a ray from
 * the boss toward the running role hits layer 12, the boss closes in until the horizontal gap is
 * within tauntDistance, then taunts. It rolls a follow-on phase from logicList once the taunt time
 * and resetTime together reach duration.
 */
using UnityEngine;

public class BL_Taunt : BossLogic
{
    protected BL_TauntData mData;

    public BL_Taunt()
    {
        mLogicType = EBossLogicType.Taunt;
    }

    protected override void OnActivity()
    {
        base.OnActivity();

        int currentGamePass = DataCenter.Instance.PassData.curGamePass;
        // The flag is set only for game passes 0 to 2.
        if(currentGamePass < 3)
        {
            DataCenter.Instance.IsBossComeUp = true;
        }

        // The guide message goes out only while entry 1 of GuideGroup is 0.
        if (DataCenter.Instance.PlayerData.GuideGroup[1] == 0)
        {
            SingletonNoMono<MessageCenter>.Instance.Run<object>(BindingDataBase.ClassType.GuideCheck.ToString(), 22);
        }
    }

    protected override void OnLogicInit()
    {
        base.OnLogicInit();

        mData = CfgCollectorManager.Instance.pBossLogicTauntCfgReader.GetData(mLogicId);

        mDuration = mData.duration;
        mResetTime = mData.resetTime;
        mStartPos = mData.startPos;
    }

    protected override void OnUpdatePosition(Vector3 originalPos, float deltaTime)
    {
        base.OnUpdatePosition(originalPos, deltaTime);

        mResetTimePass += deltaTime;
        if (mResetTimePass < mResetTime)
        {
            // Same easing as the other phases: each frame covers elapsed / resetTime of the
            // remaining gap toward startPos.
            mBoss.pMovePos = Vector3.Lerp(mBoss.pMovePos, mStartPos, mResetTimePass / mResetTime);
        }
        else
        {
            Vector3 dir = originalPos - mAttachObstacle.transform.position;
            dir.Normalize();

            // 处理位置及下一步逻辑
            if (Physics.Raycast(mAttachObstacle.transform.position, dir, out mHit, 50.0f, (1 << 12)))
            {
                // 当老怪走上神坛显示移动
                if (Misc.Abs(RoleService.Instance.GetRunningRole().transform.position.x - mAttachObstacle.transform.position.x) > mData.tauntDistance)
                {
                    Vector3 pos = mBoss.pMovePos;
                    // The boss is placed at role position + offset, so lowering the x offset by 10
                    // units per second moves it toward smaller x relative to the role. At
                    // deltaTime 0.02 that is 0.2 units.
                    pos.x -= 10 * deltaTime;
                    mBoss.pMovePos = pos;
                }
                else
                {
                    // Taunt time only builds up while the role is within tauntDistance, so
                    // approaching time does not count.
                    mTimePass += deltaTime;
                    if(!(mTimePass + mResetTime >= mDuration))
                    {
                        /// 播放嘲讽动画
                        PlayTaunt();
                    }
                    else
                    {
                        // With duration 5 and resetTime 1, the roll happens after 4 s of taunting.
                        // While no row matches, a new roll is made each frame.
                        int random = RandomHelper.GetRandom(RANDOM_RANGE);

                        for(int i = 0; i < mData.logicList.Count; ++i)
                        {
                            if(mData.logicList[i].probabilityStart <= random && mData.logicList[i].probabilityEnd >= random)
                            {
                                mBoss.ActivityLogic((EBossLogicType)mData.logicList[i].logicType, mData.logicList[i].logicId);
                                break;
                            }
                        }

                    }
                }
            }
        }
    }
}
