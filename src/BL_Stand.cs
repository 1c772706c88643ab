/// <summary>
/// Holds the boss in place. Init starts the run clip. Each update first eases the offset toward
/// startPos over resetTime, then plays the stand clip and counts standing time. A new phase is
/// rolled from logicList once mTimePass − resetTime reaches duration. Because mTimePass only starts
/// after the reset, resetTime 1 and duration 3 give 1 s of easing plus 4 s of standing.
/// </summary>
public class BL_Stand : BossLogic
{
    protected BL_StandData mData;

    public BL_Stand()
    {
        mLogicType = EBossLogicType.Stand;
    }

    protected override void OnLogicInit()
    {
        base.OnLogicInit();

        mData = CfgCollectorManager.Instance.pBossLogicStandCfgReader.GetData(mLogicId);

        mDuration = mData.duration;
        mResetTime = mData.resetTime;
        mStartPos = mData.startPos;

        PlayRun();
    }

    protected override void OnUpdatePosition(UnityEngine.Vector3 originalPos, float deltaTime)
    {
        base.OnUpdatePosition(originalPos, deltaTime);

        mResetTimePass += deltaTime;
        if (mResetTimePass < mResetTime)
        {
            mBoss.pMovePos = UnityEngine.Vector3.Lerp(mBoss.pMovePos, mStartPos, mResetTimePass / mResetTime);
        }
        else
        {
            PlayStand();
            mTimePass += deltaTime;
            if (mTimePass - mResetTime >= mDuration)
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
}
