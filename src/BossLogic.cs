/*
 * Base for boss phases, built on ObstacleLogic. MonsterBoss gives each phase an id, attaches it,
 * calls Init, and switches phases through Activity and Deactivity. Activity zeroes the timers
 * before the subclass's OnActivity runs. Each logic update passes the running role's position to
 * OnUpdatePosition, then ticks the attack and injury timers. The Animation component and the
 * current clip state are static, so every phase instance shares them. The Play* methods skip a
 * state already in effect, even across phase switches, and recycling clears both fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossLogic : ObstacleLogic
{
    /// <summary>
    /// Clip names looked up on the boss's Animation component.
    /// </summary>
    private class AnimationCfg
    {
        public const string Attack = "atk";
        public const string AtkBack = "atkback";
        public const string Run = "run";
        public const string Stand = "stand";
        public const string StartRun = "startrun";
        public const string StopRun = "stoprun";
        public const string Taunt = "sneer";
    }
    /// <summary>
    /// Range passed to RandomHelper.GetRandom when a phase rolls its successor. The
    /// probabilityStart and probabilityEnd values in the config are compared against that roll.
    /// </summary>
    protected const int RANDOM_RANGE = 1000000;

    // LogicId
    protected int mLogicId;

    // 老怪实体类
    protected MonsterBoss mBoss;

    // 射线检测
    protected RaycastHit mHit;

    // 动画相关
    protected static Animation mAnimation;
    /// <summary>
    /// Static: whichever instance initialises first fills mAnimation, and later ones reuse it until
    /// OnRecycleObject sets it back to null.
    /// </summary>
    protected static EMonsterState mCurrentState;

    // 实现类型
    protected EBossLogicType mLogicType;

    // 该逻辑持续时间
    protected float mDuration;

    // 记时器
    protected float mTimePass;

    // 位置回归时间
    protected float mResetTime;
    /// <summary>
    /// Seconds spent easing back to mStartPos. Subclasses compare it with mResetTime.
    /// </summary>
    protected float mResetTimePass;

    // 初始坐标值
    protected Vector3 mStartPos;

    // 攻击计时
    protected Timer mAttackTimer;

    // 受击计时器
    protected Timer mInjuryTimer;

    public BossLogic()
    {
    }

    #region 属性

    public int pLogicId
    {
        get { return mLogicId; }
    }

    public EBossLogicType pLogicType
    {
        get { return mLogicType; }
    }

    #endregion 属性

    public void SetLogicId(int id)
    {
        mLogicId = id;
    }

    #region 基类实现
    // 初始化
    protected override void OnLogicInit()
    {
        base.OnLogicInit();

        // If the attached obstacle is not a MonsterBoss, only an error is logged and mBoss stays
        // null.
        mBoss = mAttachObstacle as MonsterBoss;
        if (null == mBoss)
        {
            Logger.Error("Define Error Boss Object");
        }

        // Fetched only while the shared field is empty, so the first boss to initialise after a
        // recycle supplies the component.
        if (null == mAnimation)
        {
            mAnimation = mAttachObstacle.GetComponentInChildren<Animation>();
        }
    }

    // 逻辑更新
    protected override void OnLogicUpdate(float deltaTime)
    {
        base.OnLogicUpdate(deltaTime);

        // 更新位置
        UpdatePosition(deltaTime);

        // mAttackTimer is created by PlayAttack. Ticking it here fires AtkFinish after 0.5 s.
        if(null != mAttackTimer)
        {
            mAttackTimer.Update(deltaTime);
        }

        if(null != mInjuryTimer)
        {
            mInjuryTimer.Update(deltaTime);
        }
    }

    // 逻辑销毁
    protected override void OnLogicDestroy()
    {
        base.OnLogicDestroy();
    }

    // 如果可以移除则移除
    protected override IEnumerator Recycle()
    {
        // A fixed 0.8 s delay before recycling. BL_Dead overrides this with its own configured
        // delay.
        yield return new WaitForSeconds(0.8f);

        if (null != mAttachObstacle)
            mAttachObstacle.Recycle(true);
    }

    // 碰撞判定
    protected override void NotifyTriggerEnter(GameObject thisGameObject, Collider collider)
    {
        base.NotifyTriggerEnter(thisGameObject, collider);

        Role role = collider.gameObject.GetComponentInChildren<Role>();

        if(null != role)
        {
            // A role touching the boss while the stab state is Attack moves it to End. Later
            // contacts do nothing until AtkFinish or a recycle sets Attack again.
            if(mStabState == EStabState.Attack)
            {
                if (RoleService.Instance.GetRunningRole().InvincibleTime <= 0)
                {
                }
                mStabState = EStabState.End;
            }
        }
    }

    // 回收
    protected override void OnRecycleObject()
    {
        base.OnRecycleObject();

        // The stab state is re-armed and the shared animation is cleared, so the next boss looks
        // up its own Animation and starts from the Stand state.
        mStabState = EStabState.Attack;

        mAnimation = null;
        mCurrentState = EMonsterState.Stand;
    }

    // 受伤
    protected override void OnInjury(int hpDecrease)
    {
        mStabState = EStabState.None;
    }

    // 死亡
    protected override void OnDead()
    {
        // The type-only ActivityLogic finds the BL_Dead instance that MonsterBoss.OnInit created
        // up front.
        mBoss.ActivityLogic(EBossLogicType.Dead);

        if(GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSBattleSpace)
        {
        }

        mStabState = EStabState.End;
    }
    #endregion

    /// <summary>
    /// boss行动力使用
    /// </summary>
    public void Activity()
    {
        // Zeroing the counters here makes a cached phase that is activated again restart its
        // timing. Dropping mAttackTimer cancels any pending AtkFinish.
        mTimePass = 0;
        mResetTimePass = 0;
        mAttackTimer = null;
        mInjuryTimer = null;

        OnActivity();
    }

    public void Deactivity()
    {
        OnDeactivity();
    }

    protected void UpdatePosition(float deltaTime)
    {
        // The running role's world position. Subclasses aim their ray from the boss toward it.
        Vector3 originalPos = RoleService.Instance.GetRunningRole().transform.position; 

        OnUpdatePosition(originalPos, deltaTime);
    }

    protected virtual void OnUpdatePosition(Vector3 originalPos, float deltaTime)
    {
    }

    protected virtual void OnActivity()
    {
    }

    protected virtual void OnDeactivity()
    {
    }

    #region 动作播放
    protected void PlayStand()
    {
        if (mCurrentState == EMonsterState.Stand)
            return;

            QueueMode queueMode = QueueMode.PlayNow;

        // Coming from Run, stoprun plays now and stand is queued behind it. From any other state,
        // stand plays at once.
        if (EMonsterState.Run == mCurrentState)
        {
            mAnimation.PlayQueued(AnimationCfg.StopRun, QueueMode.PlayNow);
            queueMode = QueueMode.CompleteOthers;
        }

        mCurrentState = EMonsterState.Stand;

        mAnimation.PlayQueued(AnimationCfg.Stand, queueMode);
    }

    /// <summary>
    /// 播放Running动画
    /// </summary>
    protected void PlayRun()
    {
        if (mCurrentState == EMonsterState.Run)
            return;

        mCurrentState = EMonsterState.Run;

        // startrun plays immediately and the looping run clip is queued to follow it.
        mAnimation.PlayQueued(AnimationCfg.StartRun, QueueMode.PlayNow);
        mAnimation.PlayQueued(AnimationCfg.Run, QueueMode.CompleteOthers);
    }

    protected void PlayAttack()
    {
        if (mCurrentState == EMonsterState.Attack)
            return;

        mCurrentState = EMonsterState.Attack;

        // StopAll cuts any clip still playing, and atkback is queued after atk. The 0.5 s timer
        // then hands control to AtkFinish.
        mAnimation.PlayQueued(AnimationCfg.Attack, QueueMode.PlayNow, PlayMode.StopAll);
        mAnimation.PlayQueued(AnimationCfg.AtkBack, QueueMode.CompleteOthers);

        mAttackTimer = Timer.CreateTimer(0.5f, AtkFinish, null);
    }

    /// <summary>
    /// 攻击完成
    /// </summary>
    /// <param name="table"></param>
    protected void AtkFinish(ParamTable table)
    {
        // Acts only if nothing else has changed the state since the attack, so a later taunt or
        // death is not overridden.
        if(mCurrentState == EMonsterState.Attack)
        {
            PlayStand();
            mStabState = EStabState.Attack;
        }
    }

    /// <summary>
    /// 播放嘲讽动画
    /// </summary>
    protected void PlayTaunt()
    {
        // 如果在播放这个动画，则直接返回
        if (mCurrentState == EMonsterState.Taunt)
            return;

        mCurrentState = EMonsterState.Taunt;


        mAnimation.PlayQueued(AnimationCfg.Taunt, QueueMode.PlayNow, PlayMode.StopAll);
    }

    protected void PlayHitDown()
    {
    }

    protected void HitDownFinish(ParamTable table)
    {
    }

    protected void PlayDead()
    {
        if (mCurrentState == EMonsterState.Dead)
            return;

        mCurrentState = EMonsterState.Dead;

        // The Dead state reuses the stand clip, stopping all others. Because of the state check,
        // repeated calls do nothing.
        mAnimation.PlayQueued(AnimationCfg.Stand, QueueMode.PlayNow, PlayMode.StopAll);
    }
    #endregion
}
