/*
 * Moves the boss along a keyframed entry path. Each update interpolates an offset between the two
 * enterActionList entries whose timeKeys bracket the phase time and writes it to the boss's
 * pMovePos. Once duration has passed, a random roll over logicList picks the next phase.
 */
using UnityEngine;

public class BL_Enter : BossLogic
{
    private BL_EnterData mData;

    // 当前帧索系
    private int mCurrentIndex;

    public BL_Enter()
    {
        mLogicType = EBossLogicType.Enter;
    }

    protected override void OnLogicInit()
    {
        base.OnLogicInit();

        mData = CfgCollectorManager.Instance.pBossLogicEnterCfgReader.GetData(mLogicId);

        mDuration = mData.duration;
        mResetTime = mData.resetTime;
        mStartPos = mData.startPos;
    }

    protected override void OnActivity()
    {
        base.OnActivity();

        mCurrentIndex = 0;
        PlayRun();
    }

    protected override void OnUpdatePosition(Vector3 originalPos, float deltaTime)
    {
        // Read before anything else, so frames that match no segment keep the current offset.
        Vector3 newPos = mBoss.pMovePos;

        base.OnUpdatePosition(originalPos, deltaTime);

        mTimePass += deltaTime;
        if (mCurrentIndex < mData.enterActionList.Count - 1)
        {
            // The scan starts at the last matched segment, so timeKeys must be ascending and the
            // index only ever moves forward.
            for (int i = mCurrentIndex; i < mData.enterActionList.Count - 1; ++i)
            {
                // The comparisons are strict: a time exactly on a key, before the first key or
                // after the last one matches nothing, and the offset stays where it is.
                if (mTimePass > mData.enterActionList[i].timeKey && mTimePass < mData.enterActionList[i + 1].timeKey)
                {
                    mCurrentIndex = i;

                    // Example: keys at 1 s and 3 s with a phase time of 2 s give rate (2 − 1) / (3
                    // − 1) = 0.5, halfway between the two positions.
                    float rate = (mTimePass - mData.enterActionList[mCurrentIndex].timeKey) / (mData.enterActionList[mCurrentIndex + 1].timeKey - mData.enterActionList[mCurrentIndex].timeKey);
                    newPos = Vector3.Lerp(mData.enterActionList[mCurrentIndex].localPos, mData.enterActionList[mCurrentIndex + 1].localPos, rate);

                    break;
                }
            }
        }
        else
        {
            // Reached when the list has one entry, which pins the boss to that position.
            newPos = mData.enterActionList[mData.enterActionList.Count - 1].localPos;
        }

        mBoss.pMovePos = newPos;

        // While no logicList row matches, a new roll is made on every frame past duration.
        if(mTimePass >= mDuration)
        {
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
