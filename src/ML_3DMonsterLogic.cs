/*
 * Shared behaviour for 3D monsters. mCurrentState chooses which named clips are played or queued
 * on a child Animation, and mStabState decides whether a subclass may start an attack. Subclasses
 * call PlayStand, PlayRun, PlayAttack, PlayHitDown and PlayDead from their update and damage
 * hooks. Attack and hit-down each create a Timer that OnLogicUpdate advances; when it fires, the
 * monster returns to Stand only if its state has not changed in the meantime. Death records kill
 * statistics, hands out reward entries and recycles the obstacle after a short delay.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class ML_3DMonsterLogic:ObstacleLogic {
    /// <summary>
    /// 怪物动作。
    /// </summary>
    private class AnimationCfg {
        /// <summary>
        /// 攻击。
        /// </summary>
        public const string Attack = "atk";
        /// <summary>
        /// 攻击返回待机。
        /// </summary>
        public const string AtkBack = "atkback";
        /// <summary>
        /// 死亡。
        /// </summary>
        public const string Dead = "dead";
        /// <summary>
        /// 受击倒地。
        /// </summary>
        public const string HitDown = "hitdown";
        /// <summary>
        /// 跑步。
        /// </summary>
        public const string Run = "run";
        /// <summary>
        /// 停止待机。
        /// </summary>
        public const string Stand = "stand";
        /// <summary>
        /// 开始跑步。
        /// </summary>
        public const string StartRun = "startrun";
        /// <summary>
        /// 停止跑步。
        /// </summary>
        public const string StopRun = "stoprun";
    }
    /// <summary>
    /// 怪物状态。
    /// </summary>
    protected enum EMonsterState {
        /// <summary>
        /// 待机。
        /// </summary>
        Stand,
        /// <summary>
        /// 跑步。
        /// </summary>
        Run,
        /// <summary>
        /// 攻击。
        /// </summary>
        Attack,
        /// <summary>
        /// 受击倒地。
        /// </summary>
        HitDown,
        /// <summary>
        /// 死亡
        /// </summary>
        Dead,
    }

    /// <summary>
    /// Filled by the subclasses' raycasts with the latest hit.
    /// </summary>
    protected RaycastHit mHit;
    protected float mDetectDistance;
    /// <summary>
    /// Length of the leftward attack ray that the subclasses cast.
    /// </summary>
    protected float mAtkDistance;
    protected float mMoveSpeed;
    protected int mScore;
    protected Animation mAnimation;
    /// <summary>
    /// Starts as Stand, the enum's first value, until a Play method sets it.
    /// </summary>
    protected  EMonsterState mCurrentState;
    protected bool mIsAttacked = false;
    /// <summary>
    /// Created by PlayAttack and advanced by OnLogicUpdate with each frame's deltaTime.
    /// </summary>
    protected Timer mAttackTimer = null;
    /// <summary>
    /// 受击计时器。
    /// </summary>
    protected Timer mInjuryTimer = null;

    /// <summary>
    /// The most recently queued clip state; its speed is set to mTimeScale on every update.
    /// </summary>
    protected AnimationState mAnimationState;
    protected float mTimeScale = 1f;

    protected override void OnLogicInit() {
        // Attacks are allowed from the start.
        mStabState = EStabState.Attack;

        // The Play methods use mAnimation without a null check, so the obstacle needs an Animation
        // somewhere in its children.
        mAnimation = mAttachObstacle.gameObject.GetComponentInChildren<Animation>();
    }

    protected override void OnLogicUpdate(float deltaTime) {
        base.OnLogicUpdate(deltaTime);
        if (null != RoleService.Instance.GetRunningRole()) {
            // Clips slow to 0.3 speed while the running role is in SkillState and return to 1
            // otherwise.
            mTimeScale = RoleService.Instance.GetRunningRole().AnimController.curAnimState == EnumDataDef.AnimState.SkillState ? 0.3f : 1f;
        }
        if (null != mAnimationState) {
            mAnimationState.speed = mTimeScale;
        }

        // The timers are driven only from here, so a timer replaced by a newer call is no longer
        // updated by this code.
        if (mAttackTimer != null) {
            mAttackTimer.Update(deltaTime);
        }
        if (mInjuryTimer != null) {
            mInjuryTimer.Update(deltaTime);
        }
    }
   
    protected void PlayStand() {
        // A running monster plays the stop-run clip first, so the Run test comes before the state
        // becomes Stand.
        QueueMode queueMode = QueueMode.PlayNow;
        if (mCurrentState == EMonsterState.Run) {
            mAnimation.PlayQueued(AnimationCfg.StopRun, QueueMode.PlayNow); 
            queueMode = QueueMode.CompleteOthers;
        }
        mCurrentState = EMonsterState.Stand;
            
        // With CompleteOthers, the stand clip waits for stoprun to finish; from any other state it
        // plays at once. Its state is kept so that time scaling applies to it.
        mAnimationState = mAnimation.PlayQueued(AnimationCfg.Stand, queueMode);
    }

    protected void PlayRun() {
        mCurrentState = EMonsterState.Run;
        mAnimation.PlayQueued(AnimationCfg.StartRun, QueueMode.PlayNow);      
        // Run is queued behind startrun, and only run's state is kept for time scaling.
        mAnimationState = mAnimation.PlayQueued(AnimationCfg.Run, QueueMode.CompleteOthers); 
    }

    protected  void PlayAttack() {
        mCurrentState = EMonsterState.Attack;
        // StopAll clears whatever is playing, including a queued run. atkback then follows once
        // the attack clip completes.
        mAnimation.PlayQueued(AnimationCfg.Attack, QueueMode.PlayNow, PlayMode.StopAll);
         
        mAnimationState = mAnimation.PlayQueued(AnimationCfg.AtkBack, QueueMode.CompleteOthers);

        //攻击计时器，超时后转换为待机
        mAttackTimer = Timer.CreateTimer(0.5f, AtkFinish, null);
    }

    protected void AtkFinish(ParamTable table) {
        // If a hit or death changed the state within the 0.5 s, the return to stand is skipped.
        // Otherwise stand resumes and mStabState goes back to Attack, so a new attack may start.
        if (mCurrentState == EMonsterState.Attack) {
            PlayStand();
            mStabState = EStabState.Attack;
        }
    }

    protected  void PlayHitDown() {
        mCurrentState = EMonsterState.HitDown;
        mAnimationState = mAnimation.PlayQueued(AnimationCfg.HitDown, QueueMode.PlayNow);
        // One second later, HitDownFinish may return the monster to stand.
        mInjuryTimer = Timer.CreateTimer(1f, HitDownFinish, null);
        AudioManager.Instance.PlayAudio("action_behit_monster", RoleService.Instance.GetRunningRole().transform, false, true, EnumDataDef.AudioType.Sound, 0f, 1f);
    }

    protected void HitDownFinish(ParamTable table) {
        // Skipped when the monster died during the hit, so the dead clip is not replaced.
        if (mCurrentState == EMonsterState.HitDown) {
            PlayStand();
            mStabState = EStabState.Attack;
        }
    }

    protected void PlayDead() {
        mCurrentState = EMonsterState.Dead;
        mAnimationState = mAnimation.PlayQueued(AnimationCfg.Dead, QueueMode.PlayNow, PlayMode.StopAll);           
    }

    /// <summary>
    /// 受到伤害。
    /// </summary>
    /// <param name="hpDecrease">减少的血量</param>
    protected override void OnInjury(int hpDecrease)
    {
        base.OnInjury(hpDecrease);
        // None halts the subclasses' attack checks until HitDownFinish restores Attack.
        mStabState = EStabState.None;
    }

    /// <summary>
    /// 死亡时。
    /// </summary>
    protected override void OnDead()
    {
        base.OnDead();

        //直接回收
        if (null != mAttachObstacle)
        {
            // Recycle waits 0.8 s, which leaves time for the dead clip.
            mAttachObstacle.StartCoroutine(Recycle());
        }

        //战斗统计：怪物击杀。
        GameData.Instance.KillMasterNum++;
        // In the battle-space game state, the kill also goes into its own counter and adds an
        // extra reward entry on the mode bar.
        if (GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSBattleSpace)
        {
            GameData.Instance.BattleSpaceKillMasterNum++;

            PropTotalInfo propTotal = new PropTotalInfo(3002, Vector3.zero, 0, EnumDataDef.GameOtherInfo.ModeBarInfo,
                EnumDataDef.GameOtherInfo.KillMasterOb);
            PropManager.Instance.PropDetailItem(propTotal);
        }
        EndlessTaskManager.Instance.SendTaskMsg(EnumDataDef.EndlessTaskType.MonsterKill, 1);

        // Every kill sends the same reward entry to the normal bar.
        PropTotalInfo prop = new PropTotalInfo(3002, Vector3.zero, 0, EnumDataDef.GameOtherInfo.BarInfo,
            EnumDataDef.GameOtherInfo.KillMasterOb);
       
        PropManager.Instance.PropDetailItem(prop);
        // End keeps attack checks off while the body waits to be recycled.
        mStabState = EStabState.End;
    }
    
    protected override void OnLogicDestroy()
    {
        base.OnLogicDestroy();
    }

    protected override IEnumerator Recycle()
    {
        yield return new WaitForSeconds(0.8f);
        if (null != mAttachObstacle)
        {
            mAttachObstacle.Recycle(true);
        }
    }
    
    protected override void NotifyTriggerEnter(GameObject thisGameObject, Collider collider)
    {
        base.NotifyTriggerEnter(thisGameObject, collider);

        //取得角色实例组件
        Role role = collider.gameObject.GetComponentInParent<Role>();
        if (null != role && !mIsAttacked)
        {
            // Set on the first touch by a role.
            mIsAttacked = true;
        }
    }

    protected override void OnRecycleObject()
    {
        base.OnRecycleObject();

        // Resetting to Attack lets a reused monster attack again.
        mStabState = EStabState.Attack;
    }
}
