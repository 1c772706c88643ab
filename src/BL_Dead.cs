/*
 * Plays the boss's death. Activation pushes a bar-info prop update, marks the obstacle dead, plays
 * the dead clip and starts the death sound. Each update then plays the death effect once and slows
 * Time.timeScale from 1 toward 0.2 over resetTime before restoring it. After duration it starts
 * the Recycle coroutine once, which waits recycleTime and then recycles the boss.
 */
using System.Collections;
using UnityEngine;

public class BL_Dead : BossLogic
{
    protected BL_DeadData mData;

    protected bool mPlayDeadEffect = false;
    protected bool mDeadEffect = false;

    public BL_Dead()
    {
        mLogicType = EBossLogicType.Dead;
    }

    protected override void OnLogicInit()
    {
        base.OnLogicInit();

        mData = CfgCollectorManager.Instance.pBossLogicDeadCfgReader.GetData(mLogicId);

        mDuration = mData.duration;
        mResetTime = mData.resetTime;
        mStartPos = mData.startPos;
    }

    protected override void OnActivity()
    {
        base.OnActivity();

        // 显示UI血条
        PropTotalInfo propTotalInfo = new PropTotalInfo(3101, Vector3.zero, 0, EnumDataDef.GameOtherInfo.ModeBarInfo);
        PropManager.Instance.PropDetailItem(propTotalInfo);

        mIsDead = true;
        mDeadEffect = false;
        PlayDead();

        AudioManager.Instance.PlayAudio("boss_dead", RoleService.Instance.GetRunningRole().transform, false, true, EnumDataDef.AudioType.Sound);
    }

    protected override void OnUpdatePosition(Vector3 originalPos, float deltaTime)
    {
        base.OnUpdatePosition(originalPos, deltaTime);
        // mDeadEffect is cleared on activation, so the effect plays on the first update after it.
        if(!mDeadEffect)
        {
            EffectManager.Instance.PlayEffect(mAttachObstacle.transform, mData.deadEffectId, false, true);

            mDeadEffect = true;
        }

        mTimePass += deltaTime;
        // 当隐藏时间到达，销毁该物体
        if (mTimePass >= mDuration && !mPlayDeadEffect)
        {
            if (null != mAttachObstacle)
                mAttachObstacle.StartCoroutine(Recycle());

            mPlayDeadEffect = true;
        }

        // 当在死亡一瞬间做一个慢镜头失效果，在一段时间恢复原样
        if (mTimePass < mResetTime)
        {
            // Example with resetTime 1: at 0.5 s the scale is Lerp(1, 0.2, 0.5) = 0.6.
            Time.timeScale = Mathf.Lerp(1f, 0.2f, mTimePass / mResetTime);
        }
        else if(Time.timeScale != 0)
        {
            Time.timeScale = 1f;
        }
    }

    protected override IEnumerator Recycle()
    {
        // WaitForSeconds runs on scaled time, so this wait stretches while the slow motion is
        // still on.
        yield return new WaitForSeconds(mData.recycleTime);

        if(null != mAttachObstacle)
        {
            mAttachObstacle.Recycle(true);
            if (Time.timeScale != 0)
            {
                Time.timeScale = 1f;
            }
        }
    }
}
