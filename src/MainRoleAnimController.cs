/*
 * Moves and animates the running role each frame. UpdateHandler handles, in order, the walk back
 * to the road after reborn, the fall-death check, the ground raycast, landing and peak poses,
 * gravity and horizontal speed. It then moves the CharacterController by moveDelta scaled by
 * deltaTime. Animation changes go through ChangeStateAnim using AnimationDic entries keyed by
 * class name, so every key used here must be present. GoBoundingBed and GoLinePath hand the
 * position to a DOTween path and set isGotoTarget, and UpdateHandler returns early until the
 * tween's completion callback clears it.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using PathologicalGames;
using UnityEngine;
public class MainRoleAnimController : AnimBaseController
{

    RaycastHit deadHit;

    private bool isOutOfRoad;

    /// <summary>
    /// Set once the peak pose is chosen for the current airborne phase, so Peak1FSM or Peak2FSM is
    /// entered only once. Landing and Jump clear it.
    /// </summary>
    bool IsPeakEntered = false;

    /// <summary>
    /// Added to the role's configured gravity while airborne. Landing, Jump and Exit reset it to 0.
    /// </summary>
    private float AddGravity = 0;

    #region 路径表现
    /// <summary>
    /// The active path list, held by reference. The caller's list gets the start point written into
    /// it, and the list is cleared when the path finishes.
    /// </summary>
    protected List<Vector3> mPathPoints;
    /// <summary>
    /// Looping trail effect for a line path. It is stopped before a new one starts and in
    /// StopGoLinePath.
    /// </summary>
    protected EffectItem mEffectItem;
    #endregion
    //气泡道具list
    private List<Transform> FlyTransList;

    /// <summary>
    /// Seconds spent grounded since the last run effect. At 1 second or more it is reset to 0.
    /// </summary>
    private float runParticleCountTime;

    private List<ObstacleBase> obstacleBaseList;

    public MainRoleAnimController() : base()
    {
    }
    public override void Enter()
    {
        RoleId = DataCenter.Instance.RoleDataHandle.curRoleID;
        base.Enter();
        FlyTransList = new List<Transform>();
        PlayerRole = RoleService.Instance.GetRunningRole();
        // The stick child is hidden only if the role has one.
        Stick = PlayerRole.transform.FindChild(STICK_NAME);
        if (Stick != null)
        {
            Stick.gameObject.SetActive(false);
        }
    }
    public override void Win()
    {
        base.Win();
        // Reports the current pass as a string. The win sound plays only if the role data has a
        // "win" audio entry.
        SingletonNoMono<SystemCaller>.Instance.FinishLevel(DataCenter.Instance.PassData.curGamePass.ToString());
        if (roleData.audio.ContainsKey("win"))
            AudioManager.Instance.PlayAudio(roleData.audio["win"], PlayerRole.transform);
    }

    public override void CreateDeadItems()
    {
        base.CreateDeadItems();
    }

    protected override void UpdateHandler(float deltaTime)
    {
        // Distance is counted only in the GSGame state, and only from the x position.
        if (GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSGame)
            GameData.Instance.CalDistance(PlayerRole.transform.position.x);
        // While returning after reborn, the role is moved toward rebornSafePos. Once within 1
        // unit, the reborn state exits, the loss flag is cleared and the run restarts. Every such
        // frame returns before any physics runs.
        if (PlayerRole.isRebornGoingToRoad)
        {
            PlayerRole.transform.position = Misc.MoveToPosition(PlayerRole.transform.position, PlayerRole.rebornSafePos, deltaTime, 0.35f);
            if (Vector3.Distance(PlayerRole.transform.position, PlayerRole.rebornSafePos) < 1)
            {
                AnimationDic["RebornFSM"].Exit();
                GameData.Instance.IsLose = false;
                StartRun();
                PlayerRole.isRebornGoingToRoad = false;
            }
            return;
        }

        // A DOTween path owns the position, so no gravity or CharacterController move is applied.
        if (isGotoTarget)
        {
            return;
        }


        if (GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSGame)
        {
            if (CreateSectionManager.Instance.pCurrentSection != null)
            {
                Transform deadTransform = CreateSectionManager.Instance.pCurrentSection.pSection.mDeadPosition;

                if (CreateSectionManager.Instance.pCurrentSection != null && null != deadTransform)
                {//<0
                    // Falling below the section's dead position: a shield reborns the role and
                    // uses up the shield. Otherwise, remaining dash time ends the dash and then
                    // reborns. Otherwise, a win ignores the fall, and failing all of these costs 1
                    // HP. Every case ends the frame without moving.
                    if (PlayerRole.transform.position.y < deadTransform.position.y)
                    {
                        if (GameData.Instance.IsShield)
                        {
                            PlayerRole.Reborn();
                            PlayerRole.CancelShield();
                        }
                        else if (GameData.Instance.DashTime > 0)
                        {
                            PlayerRole.DeDash();
                            PlayerRole.Reborn();
                        }
                        else if (GameData.Instance.IsWin)
                        {
                            return;
                        }
                        else
                        {
                            GameData.Instance.MinusHp(1, EnumDataDef.DeadType.OutOfRoadDead);
                        }

                        return;
                    }
                }
            }
        }
        // Casts 3 units down from the offset position against layer 13 only, since 1 << 13 is the
        // mask 8192.
        IsGrounded = Physics.Raycast(PlayerRole.transform.position + rayCastOffset, Vector3.down, out GroundHit, 3.0f, 1 << 13);

        if (IsGrounded)
        {
            GameData.Instance.HitGroundY = GroundHit.point.y;
            Vector3 tempV3 = PlayerRole.transform.position;
            // Snapping z to the centre of the ground collider keeps the role on the lane of the
            // surface it stands on.
            tempV3.z = GroundHit.collider.bounds.center.z;
            PlayerRole.transform.position = tempV3;
        }
        else
        {
            // The flags must equal exactly Sides plus Below. Any other combination leaves CurSpeed
            // unchanged.
            if (CharacterCon.collisionFlags == (CollisionFlags.Sides | CollisionFlags.Below))
            {
                //贴着斜坡
                CurSpeed = -10f;
            }
        }

        // Landing counts only within 0.4 units of the ground, while not moving upward, and after a
        // jump. For example, JumpCount 2 lands into Drop2BackFSM, while JumpCount 1 lands into
        // KeepRunFSM. Jump state, vertical speed and extra gravity are then cleared, and full
        // speed is restored.
        if (IsGrounded && GroundHit.distance <= 0.4f)
        {
            if (moveDelta.y <= 0f)
            {
                if (JumpCount > 0)
                {
                    IsPeakEntered = false;
                    if (JumpCount == 2)
                    {
                        ChangeStateAnim(AnimationDic["Drop2BackFSM"]);
                    }
                    else
                    {
                        ChangeStateAnim(AnimationDic["KeepRunFSM"]);
                    }
                    JumpAtkCount = 0;
                    JumpCount = 0;
                    moveDelta.y = 0f;
                    AddGravity = 0f;
                    IsPeakEntered = false;
                    CurSpeed = MaxSpeed;
                    if (CurAnimState == EnumDataDef.AnimState.FlyDrop
                        || CurAnimState == EnumDataDef.AnimState.SkillState)
                    {
                        CurAnimState = EnumDataDef.AnimState.Normal;
                    }
                    // A pending win is started only on touching down.
                    if (GameData.Instance.IsWin)//开始大结算
                    {
                        Win();
                    }
                }
            }
            runParticleCountTime += deltaTime;
            // For example, at 0.02 s per frame, the 50th grounded frame plays effect "40001". Any
            // time beyond 1 second is dropped when the timer resets.
            if (runParticleCountTime >= 1f)
            {
                runParticleCountTime = 0f;
                EffectManager.Instance.PlayEffect(PlayerRole.transform, "40001");
            }
            // IsPlayBornEffect limits the born landing effect to a single play.
            if (CurAnimState == EnumDataDef.AnimState.Born && !IsPlayBornEffect)
            {
                IsPlayBornEffect = true;
                EffectManager.Instance.PlayEffect(RoleService.Instance.GetRunningRole().transform.position, "40069");
            }
        }
        else
        {

            // During a dash no gravity is applied, and vertical speed is zeroed once the role
            // reaches flySprintHeight.
            if (!AnimStateCheck(EnumDataDef.AnimState.Dash))
            {
                // The peak pose is chosen once vertical speed drops to 5 or lower. JumpCount 1
                // picks Peak1FSM, and higher counts pick Peak2FSM.
                if (moveDelta.y <= 5f)
                {
                    if (JumpCount > 0)
                    {
                        if (!IsPeakEntered)
                        {
                            if (JumpCount == 1)
                            {
                                ChangeStateAnim(AnimationDic["Peak1FSM"]);
                            }
                            else if (JumpCount > 1)
                            {
                                ChangeStateAnim(AnimationDic["Peak2FSM"]);
                            }

                            IsPeakEntered = true;
                        }
                    }
                }
                // For example, gravity 30 with AddGravity 0 at deltaTime 0.02 lowers moveDelta.y
                // by 0.6 each frame.
                moveDelta.y -= (ConfigDataT<RoleData>.dataMap[RoleId].gravity + AddGravity) * deltaTime;
            }
            else if (PlayerRole.transform.localPosition.y >= SingletonNoMono<GameGlobalData>.Instance.flySprintHeight)
            {
                moveDelta.y = 0;

            }

        }

        // Horizontal speed: Born runs 20 above CurSpeed; a win, Lose or Behit stops it; anything
        // else uses CurSpeed.
        if (CurAnimState == EnumDataDef.AnimState.Born)
        {
            moveDelta.x = CurSpeed + 20f;
        }
        else if (GameData.Instance.IsWin)
        {
            moveDelta.x = 0;
        }
        else if (CurAnimState == EnumDataDef.AnimState.Lose)
        {
            moveDelta.x = 0;
        }
        else if (curAnimState == EnumDataDef.AnimState.Behit)
        {
            moveDelta.x = 0.0f;

        }
        else
        {
            moveDelta.x = CurSpeed;
        }
        // During the G2B, B2G, E2B and B2E game-state transitions, horizontal motion is held at 0.
        if (GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSG2B
            || GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSB2G
              || GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSE2B
            || GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSB2E
            )
        {
            moveDelta.x = 0;
        }
        if (CharacterCon != null)
        {
            if (CurAnimState == EnumDataDef.AnimState.SkillState)
            {
                moveDelta.x = 0;
            }
            // Move takes a displacement, so the velocity is scaled by the frame time. For example,
            // (10, -2) at 0.02 gives (0.2, -0.04).
            CharacterCon.Move(moveDelta * deltaTime);
        }
        base.UpdateHandler(deltaTime);
    }

    public override void Attack()
    {
        base.Attack();
        AudioManager.Instance.PlayAudio("action_pig_atk", RoleService.Instance.GetRunningRole().transform);
    }

    /// <summary>
    /// Jumps are refused during a dash, checked both through AnimStateCheck and through
    /// CurAnimState. After a jump, the peak flag and extra gravity are cleared so the new airborne
    /// phase gets its own peak pose.
    /// </summary>
    public override void Jump()
    {
        if (AnimStateCheck(EnumDataDef.AnimState.Dash))
        {
            Logger.Log("冲刺时候不可跳跃应该使用这个方法");
            return;
        }
        if (CurAnimState == EnumDataDef.AnimState.Dash)
        {
            Logger.Log("冲刺时候不可跳跃");
            return;
        }
        base.Jump();
        IsPeakEntered = false;
        AddGravity = 0;
    }

    public override void Dash()
    {
        // base.Dash() runs even when a win or loss then stops the dash from starting.
        base.Dash();
        if (GameData.Instance.IsWin)
            return;
        if (GameData.Instance.IsLose)
        {
            return;
        }

        CurAnimState = EnumDataDef.AnimState.Dash;
        CurSpeed = SingletonNoMono<GameGlobalData>.Instance.flySprintSpeed;
        ChangeStateAnim(AnimationDic["DashFSM"]);
        // Starts the dash with an upward speed of 4.7. UpdateHandler zeroes it once the role
        // reaches flySprintHeight.
        moveDelta.y = 4.7f;

    }

    public override void GoBoundingBed(List<Vector3> pathPoints, float time)
    {
        isGotoTarget = true;
        CurAnimState = EnumDataDef.AnimState.FlyDrop;//设置跳这个检测不起作用
        // Animator playback is scaled to the path length. For example, a time of 2 gives speed
        // 0.5.
        PlayerRole.RoleAnimator.speed = 1.0f / time;
        EffectManager.Instance.PlayEffect(PlayerRole.GetPos(), "40070");
        AudioManager.Instance.PlayAudio("item_tancuan", CameraManager.Instance.pMainCamera.pCamera.transform);
        ChangeStateAnim(AnimationDic["FlyFSM"]);
        // Writes the current position into the caller's list as the new first point. DOKill stops
        // any running tween before the Catmull-Rom path starts, and StopGoPath runs on completion.
        pathPoints.Insert(0, PlayerRole.transform.position);
        PlayerRole.transform.DOKill();
        PlayerRole.transform.DOPath(pathPoints.ToArray(), time, PathType.CatmullRom, PathMode.Full3D, 10, Color.red).SetUpdate(UpdateType.Normal).OnComplete(StopGoPath);
        mPathPoints = pathPoints;
        ScreenEffectManager.Instance.ShowAmazing();
    }

    /// <summary>
    /// 跟步骤类似，沿直线路径移动
    /// </summary>
    /// <param name="pathPoints"></param>
    /// <param name="time"></param>
    public override void GoLinePath(List<Vector3> pathPoints, float time)
    {
        base.GoLinePath(pathPoints, time);
        isGotoTarget = true;
        CurAnimState = EnumDataDef.AnimState.FlyDrop;//设置跳这个检测不起作用
        ChangeStateAnim(AnimationDic["SlideBeforeFSM"]);
        // Unlike GoBoundingBed, this replaces the first point instead of inserting one. An empty
        // list is left as is.
        if (pathPoints.Count > 0)
            pathPoints[0] = PlayerRole.transform.position;
        PlayerRole.transform.DOKill();
        PlayerRole.transform.DOPath(pathPoints.ToArray(), time, PathType.Linear, PathMode.Full3D, 10, Color.red).SetUpdate(UpdateType.Normal).OnComplete(StopGoLinePath);
        mPathPoints = pathPoints;
        // The previous trail effect is stopped before a looping one starts; StopGoLinePath
        // stops it again.
        if (null != mEffectItem)
        {
            EffectManager.Instance.StopEffect(mEffectItem);
            mEffectItem = null;
        }
        mEffectItem = EffectManager.Instance.PlayEffect(PlayerRole.transform, "40001_02", true);
        ScreenEffectManager.Instance.ShowAmazing();
    }

    /// <summary>
    /// Reverses GoBoundingBed: it restores animator speed 1 and clears isGotoTarget so
    /// UpdateHandler resumes control. mPathPoints must already be set by a path start.
    /// </summary>
    public override void StopGoPath()
    {

        mPathPoints.Clear();
        PlayerRole.RoleAnimator.speed = 1f;
        PlayerRole.transform.DOKill();
        isGotoTarget = false;
        ChangeStateAnim(AnimationDic["FlyBackFSM"]);
    }

    /// <summary>
    /// Same as StopGoPath, but it ends in SliderBackFSM and also stops the trail effect.
    /// </summary>
    public void StopGoLinePath()
    {
        mPathPoints.Clear();
        PlayerRole.RoleAnimator.speed = 1f;
        PlayerRole.transform.DOKill();
        isGotoTarget = false;
        ChangeStateAnim(AnimationDic["SliderBackFSM"]);
        if (null != mEffectItem)
        {
            EffectManager.Instance.StopEffect(mEffectItem);
            mEffectItem = null;
        }
    }

    /// <summary>
    /// Only picks the target point; UpdateHandler moves the role there while isRebornGoingToRoad is
    /// set. Other game states leave the target at Vector3.zero.
    /// </summary>
    public override void Reborn()
    {
        base.Reborn();
        Vector3 safePos = Vector3.zero;
        switch (GameStateManager.Instance.pCurrentGS.pGameState)
        {
            case EGameState.GSGame:
                safePos = CreateSectionManager.Instance.GetNearestSafeRebornPointPos(PlayerRole.transform);
                break;
            case EGameState.GSBattleSpace:
                safePos = CreateBattleSpaceManager.Instance.GetNearestSafeRebornPointPos(PlayerRole.transform);
                break;
            case EGameState.GSEndless:
                safePos = CreateEndlessSectionManager.Instance.GetNearestSafeRebornPointPos(PlayerRole.transform);
                break;
            default:
                break;
        }
        PlayerRole.rebornSafePos = safePos;
    }

    public override void Exit()
    {
        base.Exit();
        int count = FlyTransList.Count;
        SpawnPool pool = MonoSingleton<PoolsManager>.Instance.GetPoolByName("ItemPool");
        // Each non-null item is recycled through its ItemBase component, which every entry is
        // expected to have.
        for (int i = 0; i < count; i++)
        {
            if (FlyTransList[i] != null)
            {
                FlyTransList[i].GetComponent<ItemBase>().Recycle(true);
            }
        }
        FlyTransList.Clear();
        FlyTransList = null;
        AddGravity = 0;
    }
}
