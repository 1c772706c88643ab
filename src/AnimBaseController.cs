/*
 * Drives a running character's movement and animation state: it keeps a per-second velocity, jump
 * and combo counters, a bit set of extra states, and a table of animation state objects looked up
 * by fixed string keys. Enter must run first, because it loads the role's config for RoleId, finds
 * the skinned renderer and fills AnimationDic, and every action method (Jump, Attack, Behit, Lose,
 * Reborn and the rest) indexes that table and passes the result to ChangeStateAnim.
 * ChangeStateAnim exits the current animation before entering the new one. Most actions first
 * check the shared GameData win and lose flags and the current state, and return without effect
 * when they forbid the action. Execute runs every frame and calls UpdateHandler, which here only
 * counts invincibility down; subclasses override it to add movement.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnimBaseController : IFSM
{
    public const string STICK_NAME = "S_Road_C02_219";

    [HideInInspector]
    public Vector3 moveDelta;
    [HideInInspector]
    public EnumDataDef.AnimState curAnimState = EnumDataDef.AnimState.Normal;
    [HideInInspector]
    public int JumpAtkCount;
    [HideInInspector]
    public int GroundAtkCount;
    [HideInInspector]
    public int JumpCount;
    [HideInInspector]
    public bool IsGrounded;
    public bool isGotoTarget;
    public bool IsOutOfRoadDead = false;
    public AnimationBase CurAnimation;

    protected RaycastHit GroundHit;
    protected Vector3 rayCastOffset = new Vector3(0, 0.2f, 0);
    /// <summary>
    /// Vertical launch speed for each jump, keyed by jump number; Jump reads keys 1 up to the entry
    /// count.
    /// </summary>
    protected Dictionary<int, float> JumpValueYDic;
    protected bool IsPlayBornEffect;
    protected RoleData roleData;
    private SkinnedMeshRenderer mCharacterRenderer;
    private Timer mInjuryTime;
    private int mColorSwitch = 0;
    private Color mSkinColor = Color.white;
    public Transform Stick;

    [HideInInspector]
    public bool IsShield = false;   //是否是护盾模式

    [HideInInspector]
    protected bool mIsWin = false;   //是否在快胜利了

    [HideInInspector]
    public int AnimStatePile;

    protected int RoleId;
    protected bool IsDownGround;
    protected RaycastHit DownGroundHit;

    public Dictionary<string, AnimationBase> AnimationDic;
    public Role PlayerRole;
    public float CurSpeed;
    public float MaxSpeed;
    public float LerpSpeed;
    protected bool IsCreateDeadItem = false;
    public List<EffectItem> AtkEffectList;

    public CharacterController CharacterCon { get; set; }

    #region 属性
    public EnumDataDef.AnimState CurAnimState
    {
        get { return curAnimState; }
        set
        {
            curAnimState = value;
        }
    }

    public RaycastHit pGroundHit
    {
        get
        {
            return GroundHit;
        }

        set
        {
            GroundHit = value;
        }
    }

    #endregion
    #region 方法
    /// <summary>
    /// Resets all per-run counters and rebuilds AnimationDic, the three attacks of the combo
    /// included.
    /// </summary>
    public virtual void Enter()
    {
        PlayerRole = RoleService.Instance.GetRunningRole();
        JumpAtkCount = 0;
        JumpCount = 0;
        GroundAtkCount = 0;
        IsCreateDeadItem = false;
        CurAnimation = null;
        CurAnimState = EnumDataDef.AnimState.Normal;
        IsPlayBornEffect = false;
        // Needs RoleId already set, since both this line and roleData below look it up in the
        // config map.
        JumpValueYDic = ConfigDataT<RoleData>.dataMap[RoleId].jumpCountY;
        CurSpeed = MaxSpeed;

        // May stay null when the role has no skinned mesh; TouchObstacle tests it before tinting.
        mCharacterRenderer = PlayerRole.transform.GetComponentInChildren<SkinnedMeshRenderer>();
        
        roleData = ConfigDataT<RoleData>.dataMap[RoleId];

        AtkEffectList = new List<EffectItem>();
        AnimationDic = new Dictionary<string, AnimationBase>();
        AnimationDic.Add("Attack1FSM", new Attack1FSM());
        AnimationDic.Add("Attack2FSM", new Attack2FSM());
        AnimationDic.Add("Attack3FSM", new Attack3FSM());
        AnimationDic.Add("BehitFSM", new BehitFSM());
        AnimationDic.Add("BornFSM", new BornFSM());
        AnimationDic.Add("Drop1FSM", new Drop1FSM());
        AnimationDic.Add("Drop2FSM", new Drop2FSM());
        AnimationDic.Add("Jump1FSM", new Jump1FSM());
        AnimationDic.Add("Jump2FSM", new Jump2FSM());
        AnimationDic.Add("KeepRunFSM", new KeepRunFSM());
        AnimationDic.Add("LoseFSM", new LoseFSM());
        AnimationDic.Add("RebornFSM", new RebornFSM());
        AnimationDic.Add("StartRunFSM", new StartRunFSM());
        AnimationDic.Add("WinFSM", new WinFSM());
        AnimationDic.Add("DashFSM", new DashFSM());
        AnimationDic.Add("DeDashFSM", new DedashFSM());
        AnimationDic.Add("FlyFSM", new FlyFSM());
        AnimationDic.Add("Peak1FSM", new Peak1FSM());
        AnimationDic.Add("Peak2FSM", new Peak2FSM());
        AnimationDic.Add("Land1FSM", new Land1FSM());
        AnimationDic.Add("Fly3FSM", new Fly3FSM());
        AnimationDic.Add("Fly2FSM", new Fly2FSM());
        AnimationDic.Add("StandRunFSM", new StandRunFSM());
        AnimationDic.Add("StandUpFSM", new StandUpFSM());
        AnimationDic.Add("StopRunFSM", new StopRunFSM());
        AnimationDic.Add("FlyBackFSM", new FlyBackFSM());
        AnimationDic.Add("Drop2BackFSM", new Drop2BackFSM());
        AnimationDic.Add("Drop2BackRollFSM", new Drop2BackRollFSM());
        AnimationDic.Add("SlideFSM", new SlideFSM());
        AnimationDic.Add("SliderBackFSM", new SliderBackFSM());
        AnimationDic.Add("SlideBeforeFSM", new SlideBeforeFSM());
    }

    /// <summary>
    /// animation must not be null, because Enter is called on it; passing the current instance runs
    /// its Exit and then its Enter again.
    /// </summary>
    public void ChangeStateAnim(AnimationBase animation)
    {
        if (CurAnimation != null)
        {
            CurAnimation.Exit();
        }
        CurAnimation = animation;
        CurAnimation.Enter();
    }

    public void AnimStateAdd(int id)
    {
        // Sets only the bit for id: for example, id 3 ORs in 8 and keeps the other bits; C# uses
        // just the low five bits of the shift count, so id 32 lands on bit 0.
        AnimStatePile |= (1 << id);
    }

    public bool AnimStateCheck(int id)
    {
        return (AnimStatePile & (1 << id)) > 0;
    }

    public void AnimStateMin(int id)
    {
        // Clears only that bit; clearing a bit that is not set changes nothing.
        AnimStatePile &= ~(1 << id);
    }

    /// <summary>
    /// The enum overloads cast the state to int, so each state value is used as its bit index.
    /// </summary>
    public void AnimStateAdd(EnumDataDef.AnimState state)
    {
        AnimStateAdd((int)state);
    }

    public bool AnimStateCheck(EnumDataDef.AnimState state)
    {
        return AnimStateCheck((int)state);
    }

    public void AnimStateMin(EnumDataDef.AnimState state)
    {
        AnimStateMin((int)state);
    }

    public virtual void Execute(float deltaTime)
    {
        UpdateHandler(deltaTime);
    }

    /// <summary>
    /// 跳跃或者下落之后
    /// </summary>
    public virtual void GoonRunning()
    {
        // With JumpCount 0, as when running off an edge, no drop animation is chosen.
        if (!IsGrounded)   //子类方法
        {
            if(JumpCount==1)
                ChangeStateAnim(AnimationDic["Drop1FSM"]);
            else if(JumpCount>1)
            ChangeStateAnim(AnimationDic["Drop2FSM"]);
        }
    }

    /// <summary>
    /// 碰到障碍物出发的动作表现
    /// </summary>
    /// <param name="hp">HP.</param>
    /// <param name="beHit">If set to <c>true</c> 扎中.</param>
    public virtual void TouchObstacle(bool beHit, int hp = 0)
    {
        // While invincible, any obstacle contact is ignored, with no damage and no shield use.
        if (RoleService.Instance.GetRunningRole().InvincibleTime > 0)
        {
            return;
        }

        //碰撞积分规则
        if (beHit)
        {
            // An active shield absorbs the hit: it is cancelled instead of costing HP or playing
            // the hit animation.
            if (GameData.Instance.IsShield)
            {
                RoleService.Instance.GetRunningRole().CancelShield();
            }
            else
            {
                GameData.Instance.MinusHp(hp, EnumDataDef.DeadType.ObHit);
                Behit();
                if (null != mCharacterRenderer)
                {
                    // Restarts the tint cycle in red; the tint and screen effect only happen when
                    // a renderer was found.
                    mColorSwitch = 0;
                    mSkinColor = Color.red;
                    ScreenEffectManager.Instance.CreateScreenEffect((uint)E_EFFECTTPYE.INJURY);
                }
            }
        }
    }

    protected virtual void UpdateHandler(float deltaTime)
    {
        if (RoleService.Instance.GetRunningRole() == null)
        {
            return;
        }

        if (RoleService.Instance.GetRunningRole().InvincibleTime > 0)
        {
            // The timer is not clamped, so it can fall below zero, which every > 0 test here
            // treats as expired.
            RoleService.Instance.GetRunningRole().InvincibleTime -= deltaTime;
        }
    }

    public virtual void CreateDeadItems()
    {
        // Allows the death handling to run once; Enter and Reborn clear the flag again.
        if (IsCreateDeadItem)
        {
            return;
        }

        UpdateProperty();

        // IsLose is set before Lose runs, so Attack, Jump and Behit refuse input from here on.
        GameData.Instance.IsLose = true;
        IsCreateDeadItem = true;
        Lose();
    }

    /// <summary>
    /// 外部调用更新道具
    /// </summary>
    protected virtual void UpdateProperty()
    {
        // Hands a fixed PropTotalInfo to PropManager; its contents come from the constants here,
        // not from the role.
        PropTotalInfo myTotalInfo = new PropTotalInfo(3021, Vector3.zero, 0, EnumDataDef.GameOtherInfo.ModeBarInfo, EnumDataDef.GameOtherInfo.None);
        PropManager.Instance.PropDetailItem(myTotalInfo);
    }

    void Update()
    {
        float deltaTime = Time.deltaTime;
        if (mInjuryTime != null)
        {
            mInjuryTime.Update(deltaTime);
        }
    }

    public virtual void Attack()
    {
        // A dash (bit 5 of AnimStatePile) blocks attacks.
        if (AnimStateCheck(EnumDataDef.AnimState.Dash))
            return;

        if (CurAnimState == EnumDataDef.AnimState.FlyDrop)
        {
            Logger.Log("冲刺落地时候不可攻击应该使用这个方法");
            return;
        }

        if (CurAnimState == EnumDataDef.AnimState.Dash)
        {
            return;
        }

        if (GameData.Instance.IsWin == true)
        {
            return;
        }
        if (CurAnimState == EnumDataDef.AnimState.SkillState)
        {
            return;
        }
        if (GameData.Instance.IsLose == true)
        {
            return;
        }
        if (isGotoTarget == true)
        {
            return;
        }

        // A new hit cannot start while an attack animation is still in one of these states; the
        // combo continues from the Attack1Back or Attack2Back states instead.
        if (CurAnimState == EnumDataDef.AnimState.Attack1
            || CurAnimState == EnumDataDef.AnimState.Attack2
            || CurAnimState == EnumDataDef.AnimState.Attack3)  //按下之后要松开
        {
            return;
        }

        // This call can rewrite GroundAtkCount and also uses up one air attack when the role is
        // airborne.
        if (!VerifyJumpAttack())
        {
            return;
        }

        EffectItem ei = null;
        // GroundAtkCount picks the combo step: 0 plays atk1, 1 plays atk2, 2 plays atk3.
        switch (GroundAtkCount)
        {
            case 0:
                ei = EffectManager.Instance.PlayEffect(PlayerRole.transform, roleData.effect["atk1"], false, true);
                // Each step only adds its effect when the list already holds one effect per
                // earlier step, so the list stays in combo order.
                if (AtkEffectList.Count <= 0 && null != ei)
                {
                    AtkEffectList.Add(ei);
                }
                ChangeStateAnim(AnimationDic["Attack1FSM"]);
                if (roleData.audio.ContainsKey("attack1"))
                {
                    AudioManager.Instance.PlayAudio(roleData.audio["attack1"], PlayerRole.transform, false, true, EnumDataDef.AudioType.Sound, 0, 1);
                }
                break;
            case 1:
                ei = EffectManager.Instance.PlayEffect(PlayerRole.transform, roleData.effect["atk2"], false, true);
                if (AtkEffectList.Count == 1 && null != ei)
                {
                    AtkEffectList.Add(ei);
                }
                ChangeStateAnim(AnimationDic["Attack2FSM"]);
                if (roleData.audio.ContainsKey("attack2"))
                {
                    AudioManager.Instance.PlayAudio(roleData.audio["attack2"], PlayerRole.transform, false, true, EnumDataDef.AudioType.Sound, 0, 1);
                }
                break;
            case 2:
                ei = EffectManager.Instance.PlayEffect(PlayerRole.transform, roleData.effect["atk3"], false, true);
                if (AtkEffectList.Count == 2 && null != ei)
                {
                    AtkEffectList.Add(ei);
                }
                ChangeStateAnim(AnimationDic["Attack3FSM"]);
                if (roleData.audio.ContainsKey("attack3"))
                {
                    AudioManager.Instance.PlayAudio(roleData.audio["attack3"], PlayerRole.transform, false, true, EnumDataDef.AudioType.Sound, 0, 1);
                }
                break;
        }
        // The Stick object is shown on every attack that gets past the guards.
        if (null != Stick)
        {
            Stick.gameObject.SetActive(true);
        }
        GroundAtkCount++;
        // Wraps the combo: after Attack3 the count goes from 2 to 3 and back to 0, so the next
        // press starts at Attack1.
        if (GroundAtkCount > 2)
        {
            GroundAtkCount = 0;
        }
    }

    public bool VerifyJumpAttack()
    {
        // If the configured combo length is reached the combo restarts; for example with
        // groundAtkCount 2, a count of 2 is reset to 0 before the switch in Attack.
        if (GroundAtkCount >= ConfigDataT<RoleData>.dataMap[RoleId].groundAtkCount)
        {
            GroundAtkCount = 0;
        }
        else if (CurAnimState == EnumDataDef.AnimState.Attack1Back)  //必须从特定动作后继续
        {
            GroundAtkCount = 1;
        }
        else if (CurAnimState == EnumDataDef.AnimState.Attack2Back)
        {
            GroundAtkCount = 2;
        }

        // On the ground, attacks are never limited by count.
        if (JumpCount == 0)
        {
            return true;
        }

        // In the air, each attack uses one of the configured air attacks; JumpAtkCount is reset to
        // zero on landing.
        if (JumpAtkCount < ConfigDataT<RoleData>.dataMap[RoleId].jumpAttackCount)
        {
            JumpAtkCount++;
            return true;
        }

        return false;
    }

    public virtual void Jump()
    {
        if (GameData.Instance.IsWin == true)
        {
            return;
        }
        if (GameData.Instance.IsLose == true)
        {
            return;
        }
        if (isGotoTarget == true)
        {
            return;
        }
        if (CurAnimState == EnumDataDef.AnimState.SkillState)
        {
            return;
        }
        if (CurAnimState == EnumDataDef.AnimState.FlyDrop)
        {
            Logger.Log("冲刺落地时候不可跳跃应该使用这个方法");
            return;
        }
        // The state becomes Jump even when no jump is left below.
        CurAnimState = EnumDataDef.AnimState.Jump;

        // This pet skill adds score on every Jump call that gets past the guards, whether or not a
        // jump happens.
        if (PetSkillUtil.IsHasSkill(PetSkillNameDef.SKILL_4))
        {
            GameData.Instance.AddScore(DataCenter.Instance.PlayerData.Credit * ConfigDataT<PetData>.dataMap[DataCenter.Instance.PetDataHandle.curPetId].skill[PetSkillNameDef.SKILL_4]);
        }

        // With two entries in the table, the first jump moves JumpCount from 0 to 1 and uses key
        // 1, the second uses key 2, and a third press does nothing.
        if (JumpCount < JumpValueYDic.Count)
        {
            if (JumpCount == 0)
            {

                ChangeStateAnim(AnimationDic["Jump1FSM"]);
                if (roleData.audio.ContainsKey("jump"))
                {
                    AudioManager.Instance.PlayAudio(roleData.audio["jump"], PlayerRole.transform, false, true, EnumDataDef.AudioType.Sound, 0, 1);
                }

            }
            else if (JumpCount >= 1)
            {
                ChangeStateAnim(AnimationDic["Jump2FSM"]);
                if (roleData.audio.ContainsKey("jump"))
                {
                    AudioManager.Instance.PlayAudio(roleData.audio["jump"], PlayerRole.transform, false, true, EnumDataDef.AudioType.Sound, 0, 1);
                }
                // Only air jumps after the first play this extra effect.
                EffectManager.Instance.PlayEffect(PlayerRole.transform, "40003", false, true);
            }
            JumpCount++;
            // JumpCount is raised before the lookup, so the table must be keyed from 1.
            moveDelta.y = JumpValueYDic[JumpCount];
        }
    }

    public virtual void Dash()
    {

    }

    public virtual void DeDash()
    {
        ChangeStateAnim(AnimationDic["DeDashFSM"]);
    }

    public virtual void Behit()
    {
        if (CurAnimState == EnumDataDef.AnimState.SkillState)
        {
            return;
        }
        if (GameData.Instance.IsLose == true)
        {
            return;
        }

        if (roleData.audio.ContainsKey("behit"))
        {
            AudioManager.Instance.PlayAudio(roleData.audio["behit"], PlayerRole.transform, false, true, EnumDataDef.AudioType.Sound, 0, 1);
        }
        CurAnimState = EnumDataDef.AnimState.Behit;
        ChangeStateAnim(AnimationDic["BehitFSM"]);
    }

    public virtual void Reborn()
    {
        IsCreateDeadItem = false;

        // Death by running out of HP also refills HP, refreshes the HP display in the game panel
        // and clears the death type; any other death only clears the lose flag and plays the
        // reborn animation.
        if (GameData.Instance.DeadType == EnumDataDef.DeadType.HpLessDead)
        {
            GameData.Instance.IsLose = false;
            ChangeStateAnim(AnimationDic["RebornFSM"]);
            GameData.Instance.CurHp = GameData.Instance.MaxHp;
            GamePanel ui = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<GamePanel>(null);
            ui.HP_Refresh();
            GameData.Instance.DeadType = EnumDataDef.DeadType.None;
        }
        else
        {
            GameData.Instance.IsLose = false;
            ChangeStateAnim(AnimationDic["RebornFSM"]);
        }
    }

    public virtual void Win()
    {
        mIsWin = true;
        // Stops forward speed for this frame; subclass movement code sets x again each frame.
        moveDelta.x = 0;
        if (AnimationDic.ContainsKey("WinFSM"))
        {
            ChangeStateAnim(AnimationDic["WinFSM"]);
        }
    }

    public virtual void StartRun()
    {
        ChangeStateAnim(AnimationDic["StartRunFSM"]);
    }

    public virtual void Lose()
    {
        if (roleData.audio.ContainsKey("lose"))
        {
            AudioManager.Instance.PlayAudio(roleData.audio["lose"], PlayerRole.transform, false, true, EnumDataDef.AudioType.Sound, 0, 1);
        }
        CurAnimState = EnumDataDef.AnimState.Lose;
        ChangeStateAnim(AnimationDic["LoseFSM"]);
    }

    public virtual void PlayMagic1()
    {

    }

    public virtual void PlayMagic2()
    {

    }

    public virtual void PlayMagic3()
    {

    }

    public virtual void GoBoundingBed(List<Vector3> pathPoints, float time)
    {

    }

    public virtual void GoLinePath(List<Vector3> pathPoints, float time)
    {

    }

    public virtual void StopGoPath()
    {

    }


    public virtual void Exit()
    {
        // After this, every action that looks up AnimationDic needs Enter to run again first.
        AnimationDic.Clear();
    }

    public virtual void Fly3()
    {
        ChangeStateAnim(AnimationDic["Fly3FSM"]);
    }

    public virtual void Fly2()
    {
        ChangeStateAnim(AnimationDic["Fly2FSM"]);
    }

    #endregion


}
