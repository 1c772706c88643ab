/*
 * Base behaviour for regular monsters. Init finds the Animation component and plays Stand. Each
 * update measures the vector from the monster to the running role and starts run or taunt by
 * behaviour when the squared distance is under mPlayActionDistance. It also ticks the injury
 * timer. A hit-down plays its clip, scores the kill, knocks the monster 4 units along x with a
 * camera shake, plays an effect and recycles the monster. The Play* methods skip a state already
 * in effect, so calling them every frame does not restart clips.
 */
using System.Collections;
using UnityEngine;

public abstract class MonsterLogic : LogicBase
{
    private class AnimationCfg
    {
        /// <summary>
        /// Clip names on the monster's Animation component. Their case differs from the boss clip
        /// names.
        /// </summary>
        public const string Stand = "Stand";
        public const string Taunt = "Taunt";
        public const string Run = "Run";
        public const string Attack = "Atk";
        public const string AttackBack = "Atkback";

        public const string HitDown = "hitdown";
    }

    // 当前的动作
    protected enum EMonsterState
    {
        None,       // 无状态
        Stand,      // 站立
        Run,        // 跑
        Taunt,      // 嘲讽
        Attack,     //攻击
        HitDown,    // 受伤被击扑倒
    }

    // 当前状态
    protected EMonsterState mCurrentState;

    // 动画
    protected Animation mAnimation;
    // 当前动画状态
    protected AnimationState mAnimationState;
    // 怪物实体
    protected MonsterBase mAttachObstacle;


    // 受到攻击后计时
    protected Timer mInjuryTimer;

    // 动画播放速率
    protected float mTimeScale = 1f;

    // 射线检测高度偏移
    protected Vector3 mRayCastOffset = new Vector3(0f, 5f, 0f);

    public MonsterLogic()
    {
    }

    #region Override
    protected override void OnLogicInit()
    {
        // 动画
        mAnimation = mAttachObstacle.gameObject.GetComponentInChildren<Animation>();
        // OnDead disables the component, so it is switched back on here for a monster that is
        // initialised again.
        mAnimation.enabled = true;

        // 动作帧
        mAnimationState = null;

        // 状态
        mCurrentState = EMonsterState.None;

        // Setting the state to None keeps the next Play* call from being skipped. Meanwhile the
        // stand clip plays at once.
        mAnimation.PlayQueued(AnimationCfg.Stand, QueueMode.PlayNow);
    }

    // 逻辑更新
    protected override void OnLogicUpdate(float deltaTime)
    {
        base.OnLogicUpdate(deltaTime);

        Role player = RoleService.Instance.GetRunningRole();
        // Without a running role or an attached monster, nothing updates this frame, including the
        // injury timer.
        if (null == player || null == mAttachObstacle)
        {
            return;
        }

        // The vector points from the monster to the player. Its squared length is passed on as the
        // distance.
        Vector3 disVec = player.GetPos() - mAttachObstacle.transform.position;
        UpdateAction(deltaTime, disVec.sqrMagnitude, disVec);
    }

    // 逻辑销毁
    protected override void OnDestroy()
    {
        base.OnDestroy();

        mAnimation = null;
        mAnimationState = null;
    }
    #endregion Override

    #region Animation
    //播放Running动画
    protected void PlayRun()
    {
        // 如果已经是在播放这个动画，则直接返回
        if (mCurrentState == EMonsterState.Run)
            return;

        mCurrentState = EMonsterState.Run;

        // The warning effect shows each time the monster enters Run.
        mAttachObstacle.ShowWarnningEffect();

        mAnimationState = mAnimation.PlayQueued(AnimationCfg.Run, QueueMode.PlayNow);
    }

    public void PlayHitDown()
    {
        // 受伤起来
        if (mCurrentState == EMonsterState.HitDown)
        {
            return;
        }

        mCurrentState = EMonsterState.HitDown;
        mAnimationState = mAnimation.PlayQueued(AnimationCfg.HitDown, QueueMode.PlayNow);

        // The 0.5 s injury timer is ticked from UpdateAction and then calls HitDownFinish.
        mInjuryTimer = Timer.CreateTimer(0.5f, HitDownFinish, null);

        mAttachObstacle.StartCoroutine(DeadMove());

        // The HitDown state check above means score and kill count go up once per knock-down.
        GameData.Instance.UpdateScore(mAttachObstacle.mKillGetScore);
        GameData.Instance.UpdateKillMonsterCnt(1);

        AudioManager.Instance.PlayAudio("action_behit_monster", RoleService.Instance.GetRunningRole().transform, false, true, EnumDataDef.AudioType.Sound);
    }

    /// <summary>
    /// 死亡时的移动
    /// </summary>
    /// <returns></returns>
    private IEnumerator DeadMove()
    {
        float timePass = 0;

        // The target is captured once: 4 units along +x from where the hit started.
        Vector3 targetPos = mAttachObstacle.transform.position + new Vector3(4f, 0f, 0f);

        bool doShake = false;

        while (timePass < 0.4f)
        {
            // The camera shake happens once, at 0.2 s into the 0.4 s move.
            if(!doShake && timePass >= 0.2f)
            {
                UIManager.Instance.ShakeUICamera();
                doShake = true;
            }

            // t = timePass / 1 never exceeds 0.4, so each frame covers that fraction of the
            // remaining gap and the monster never quite reaches the target. At 0.2 s a frame
            // closes 20% of what is left.
            mAttachObstacle.transform.position = Vector3.Lerp(mAttachObstacle.transform.position, targetPos, timePass / 1f);

            // TimeManager.deltaTime drives the timing, while WaitForEndOfFrame gives one step per
            // frame.
            timePass += TimeManager.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        EffectManager.Instance.PlayEffect(mAttachObstacle.transform, "monster_dieCircle_Effect", false, true);

        // After the effect, the monster stays for 1 s of scaled time before it is recycled.
        yield return new WaitForSeconds(1f);

        mAttachObstacle.Recycle(true);
    }

    protected void HitDownFinish(ParamTable table)
    {
    }

    /// <summary>
    /// 播放攻击中的Running
    /// </summary>
    protected void PlayAttackRun()
    {
        // 如果已经是在播放这个动画，则直接返回
        if (mCurrentState == EMonsterState.Run)
            return;

        mCurrentState = EMonsterState.Run;

        mAnimationState = null;
        // Attack, attack-back and run play in sequence. Only the run clip's AnimationState is
        // kept.
        mAnimation.PlayQueued(AnimationCfg.Attack, QueueMode.PlayNow);
        mAnimation.PlayQueued(AnimationCfg.AttackBack, QueueMode.CompleteOthers);
        mAnimationState = mAnimation.PlayQueued(AnimationCfg.Run, QueueMode.CompleteOthers);
    }

    /// <summary>
    /// 站立动画
    /// * 隐藏状态受伤时用
    /// </summary>
    protected void PlayStand()
    {
        if (mCurrentState == EMonsterState.Stand)
            return;

        mCurrentState = EMonsterState.Stand;

        mAnimationState = mAnimation.PlayQueued(AnimationCfg.Stand, QueueMode.PlayNow);
    }

    protected void PlayTaunt()
    {
        // 如果在播放这个动画，则直接返回
        if (mCurrentState == EMonsterState.Taunt)
            return;

        mCurrentState = EMonsterState.Taunt;

        mAnimationState = mAnimation.PlayQueued(AnimationCfg.Taunt, QueueMode.PlayNow);

        mAttachObstacle.ShowWarnningEffect();
    }

    /// <summary>
    /// 站立攻击 -- 直接攻击玩家
    /// </summary>
    public void PlayAttackStand()
    {
        if (mCurrentState == EMonsterState.Attack)
        {
            return;
        }

        mCurrentState = EMonsterState.Attack;

        // The state stays Attack after the clips end in stand, so later PlayAttackStand calls do
        // nothing until another Play* call changes the state.
        mAnimation.PlayQueued(AnimationCfg.Attack, QueueMode.PlayNow);
        mAnimation.PlayQueued(AnimationCfg.AttackBack, QueueMode.CompleteOthers);
        mAnimationState = mAnimation.PlayQueued(AnimationCfg.Stand, QueueMode.CompleteOthers);
    }

    #endregion Animation

    /// <summary>
    /// 根据距离更新实体行为,
    /// * 这部分逻辑可以通过继承（装饰模式）修改行为逻辑（巡逻，驻守等）
    /// </summary>
    /// <param name="dis"></param>
    /// <param name="calDis"></param>
    /// <returns></returns>
    public bool UpdateDistance(float dis, float calDis)
    {
        // A strict comparison. Callers pass a squared distance, so the threshold is compared as a
        // squared value.
        return dis < calDis;
    }

    public void AttachMonster(MonsterBase mb)
    {
        mAttachObstacle = mb;
    }

    /// <summary>
    /// 更新行为
    /// </summary>
    /// <param name="deltaTime"></param>
    /// <param name="dis"></param>
    /// <param name="disVec"></param>
    protected virtual void UpdateAction(float deltaTime, float dis, Vector3 disVec)
    {
        // dis is squared. Example: disVec (3, 4, 0) gives 25, which triggers only if
        // mPlayActionDistance is above 25.
        if (UpdateDistance(dis, mAttachObstacle.mPlayActionDistance))
        {
            // Behaviours other than RunAway, DropObstacle and Stand start no animation here.
            switch (mAttachObstacle.mBehaviour)
            {
                case EMonsterBehaviour.RunAway:
                case EMonsterBehaviour.DropObstacle:
                    {
                        if (mCurrentState != EMonsterState.Run)
                            PlayRun();
                    }
                    break;
                case EMonsterBehaviour.Stand:
                    {
                        if (mCurrentState != EMonsterState.Taunt)
                            PlayTaunt();
                    }
                    break;
            }
        }

        if (null != mInjuryTimer)
        {
            mInjuryTimer.Update(deltaTime);
        }
    }

    /// <summary>
    /// 怪物死亡
    /// </summary>
    public void OnDead()
    {
        // Disabling the component freezes the monster's animation. A missing component is skipped.
        if (null != mAnimation)
        {
            mAnimation.enabled = false;
        }
    }
}
