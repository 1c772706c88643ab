/*
 * Keeps a role's animation state in step with the Animator: Unity calls these hooks as states on
 * the attached layer are entered, updated and exited. They do not read the animator that fired
 * them; each hook instead fetches the current running role from RoleService and works on that
 * role. On enter, the state's short-name hash is matched against AnimatorNameDefine to set the
 * role's current AnimState, and the role's AnimController is cached in ABController. On exit,
 * attack and skill hit boxes are hidden and several states are reset to Normal. On update,
 * ABController and Animflag (both set on enter) are used to chain to the next FSM state once the
 * clip has played through once.
 */
using UnityEngine;

/// <summary>
/// 动画播放中回调
/// </summary>
public class AnimatorCallBack : StateMachineBehaviour
{
    /// <summary>
    /// 播放回调
    /// </summary>
    private AnimBaseController ABController;

    //开始播放动画标识
    public bool Animflag = false;

    /// <summary>
    /// 进入时候回调
    /// </summary>
    /// <param name="animator"></param>
    /// <param name="stateInfo"></param>
    /// <param name="layerIndex"></param>
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        base.OnStateEnter(animator, stateInfo, layerIndex);

        // The role comes from the service, not from the animator argument, so the callback acts on
        // whichever role is running even when another animator triggered it.
        var role = RoleService.Instance.GetRunningRole();
        // With no running role the method returns early, so ABController is not refreshed and
        // Animflag is not set for this entry.
        if (role == null)
            return;

        // Cached here because OnStateUpdate does not look up the role and calls ChangeStateAnim
        // through this field.
        ABController = role.AnimController;

        // States are matched by shortNameHash, so each AnimatorNameDefine value must equal the
        // hash of the state's name as shown in the Animator, without the layer path.
        if (stateInfo.shortNameHash == AnimatorNameDefine.Attack1) {
            role.SetCurAnimState(EnumDataDef.AnimState.Attack1);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Attack2) {
            role.SetCurAnimState(EnumDataDef.AnimState.Attack2);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Attack3) {
            role.SetCurAnimState(EnumDataDef.AnimState.Attack3);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Attack1Back) {
            role.SetCurAnimState(EnumDataDef.AnimState.Attack1Back);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Attack2Back) {
            role.SetCurAnimState(EnumDataDef.AnimState.Attack2Back);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Attack3Back) {
            role.SetCurAnimState(EnumDataDef.AnimState.Attack3Back);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.StartDash) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Dash) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.StopDash) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Rise1) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Peak1) {
            role.SetCurAnimState(EnumDataDef.AnimState.Peak1);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Drop1) {
            role.SetCurAnimState(EnumDataDef.AnimState.Drop1);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Rise2) {

        }
        else if (stateInfo.shortNameHash == AnimatorNameDefine.Peak2) {
            role.SetCurAnimState(EnumDataDef.AnimState.Peak2);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Drop2) {
            role.SetCurAnimState(EnumDataDef.AnimState.Drop2);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Drop2BackRoll) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Fly3) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Fly2) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Fly) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.FlyBack) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Land1) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.StandRun) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.StandUp) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.StopRun) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Born) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Behit) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Lose) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Win) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Run) {
            // Entering Run also ends a ground combo: GroundAtkCount goes back to 0, and the Stick
            // object is hidden only when the controller has one.
            role.SetCurAnimState(EnumDataDef.AnimState.Normal);
            role.AnimController.GroundAtkCount = 0;
            if (role.AnimController.Stick != null) role.AnimController.Stick.gameObject.SetActive(false);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Away) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Skill1) {
            // Skill1, Skill2 and Skill3 all map to the same SkillState; the skill index only
            // matters on exit, where it picks which magic hit box to hide.
            role.SetCurAnimState(EnumDataDef.AnimState.SkillState);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Skill2) {
            role.SetCurAnimState(EnumDataDef.AnimState.SkillState);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Skill3) {
            role.SetCurAnimState(EnumDataDef.AnimState.SkillState);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Skill1Back) {
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Skill2Back) {
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Skill3Back) {
        }

        // Arms the one-shot completion check in OnStateUpdate for this entry of the state.
        Animflag = true;
    }

    /// <summary>
    /// 退出动画状态机
    /// </summary>
    /// <param name="animator"></param>
    /// <param name="stateInfo"></param>
    /// <param name="layerIndex"></param>
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        base.OnStateExit(animator, stateInfo, layerIndex);

        // As on enter, the role is fetched again and nothing happens when none is running.
        var role = RoleService.Instance.GetRunningRole();
        if (role == null)
            return;
        // Attack1, Attack2 and Attack3 hide hit boxes 0, 1 and 2 respectively; their AnimState is
        // left unchanged.
        if (stateInfo.shortNameHash == AnimatorNameDefine.Attack1) {
            role.HideHitBox(0);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Attack2) {
            role.HideHitBox(1);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Attack3) {
            role.HideHitBox(2);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Attack1Back) {
            // The Attack Back states reset to Normal without checking the current state, unlike
            // the Peak and Drop branches below.
            role.SetCurAnimState(EnumDataDef.AnimState.Normal);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Attack2Back) {
            role.SetCurAnimState(EnumDataDef.AnimState.Normal);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Attack3Back) {
            role.SetCurAnimState(EnumDataDef.AnimState.Normal);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.StartDash) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Dash) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.StopDash) {
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Rise1) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Peak1) {
            // Peak and Drop states are marked on enter and cleared back to Normal here on exit,
            // unless the next state has already been entered and marked itself.
            if (role.pCurAnimState == EnumDataDef.AnimState.Peak1) role.SetCurAnimState(EnumDataDef.AnimState.Normal);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Drop1) {
            if (role.pCurAnimState == EnumDataDef.AnimState.Drop1) role.SetCurAnimState(EnumDataDef.AnimState.Normal);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Rise2) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Peak2) {
            if (role.pCurAnimState == EnumDataDef.AnimState.Peak2) role.SetCurAnimState(EnumDataDef.AnimState.Normal);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Drop2) {
            if (role.pCurAnimState == EnumDataDef.AnimState.Drop2) role.SetCurAnimState(EnumDataDef.AnimState.Normal);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Drop2BackRoll) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Fly3) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Fly2) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Fly) {
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.FlyBack) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Land1) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.StandRun) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.StandUp) {
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.StopRun) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Born) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Behit) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Lose) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Win) {

        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Run) {
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Away) {
            // Leaving Away starts the G2B screen effect; the enum value is cast to uint because
            // CreateScreenEffect takes that type.
            ScreenEffectManager.Instance.CreateScreenEffect((uint)E_EFFECTTPYE.G2B);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Skill1) {
            // Skill1, Skill2 and Skill3 hide magic hit boxes 0, 1 and 2, which matches the indices
            // used by the Back branches below.
            role.HideMagicHitBox(0);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Skill2) {
            role.HideMagicHitBox(1);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Skill3) {
            role.HideMagicHitBox(2);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Skill1Back) {
            // The Skill Back states assign the controller's CurAnimState field directly rather
            // than going through role.SetCurAnimState, then hide the same magic hit box as their
            // skill.
            role.AnimController.CurAnimState = EnumDataDef.AnimState.Normal;
            role.HideMagicHitBox(0);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Skill2Back) {
            role.AnimController.CurAnimState = EnumDataDef.AnimState.Normal;
            role.HideMagicHitBox(1);
        } else if (stateInfo.shortNameHash == AnimatorNameDefine.Skill3Back) {
            role.AnimController.CurAnimState = EnumDataDef.AnimState.Normal;
            role.HideMagicHitBox(2);
        }

    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        base.OnStateUpdate(animator, stateInfo, layerIndex);

        // normalizedTime counts completed plays of the clip, so a value of 1.0 or more means the
        // first full pass has finished. Animflag limits this block to one run per entry: if a
        // frame reports 1.03, the block runs and clears the flag, and a later frame at 1.5 skips
        // it until OnStateEnter sets the flag again.
        if (stateInfo.normalizedTime >= 1.0f && Animflag) {
            // Cleared before the transition so that later updates of this state, and any that
            // arrive during ChangeStateAnim, do not trigger it again.
            Animflag = false;
            // The listed states (attacks, flies, Run, drops, skills and Slide) take no action when
            // their clip finishes. Every other state that reaches the end of its clip falls
            // through to the final else branch.
            if (stateInfo.shortNameHash == AnimatorNameDefine.Attack1 || stateInfo.shortNameHash == AnimatorNameDefine.Attack2 || stateInfo.shortNameHash == AnimatorNameDefine.Attack3 || stateInfo.shortNameHash == AnimatorNameDefine.Fly || stateInfo.shortNameHash == AnimatorNameDefine.Fly2 || stateInfo.shortNameHash == AnimatorNameDefine.Fly3 || stateInfo.shortNameHash == AnimatorNameDefine.Run || stateInfo.shortNameHash == AnimatorNameDefine.Drop1 || stateInfo.shortNameHash == AnimatorNameDefine.Drop2 || stateInfo.shortNameHash == AnimatorNameDefine.Skill1 || stateInfo.shortNameHash == AnimatorNameDefine.Skill2 || stateInfo.shortNameHash == AnimatorNameDefine.Skill3 || stateInfo.shortNameHash == AnimatorNameDefine.Slide) {
            } else if (stateInfo.shortNameHash == AnimatorNameDefine.Drop2Back) {
                // AnimationDic is indexed directly, so a missing "Drop2BackRollFSM" key throws
                // KeyNotFoundException. ABController must already be set by an earlier
                // OnStateEnter that found a running role.
                ABController.ChangeStateAnim(ABController.AnimationDic["Drop2BackRollFSM"]);
            } else if (stateInfo.shortNameHash == AnimatorNameDefine.SlideBefore) {
                // SlideBefore hands over to the slide state when its clip finishes, using the same
                // dictionary lookup.
                ABController.ChangeStateAnim(ABController.AnimationDic["SlideFSM"]);
            } else {
                // Any finished state not matched above, including ones with empty branches on
                // enter or exit such as StartDash or Land1, returns to the run loop through
                // KeepRunFSM.
                ABController.ChangeStateAnim(ABController.AnimationDic["KeepRunFSM"]);
            }
        }
    }
    public override void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { base.OnStateMove(animator, stateInfo, layerIndex); }

    #region 方法

    /// <summary>
    /// 动画播放状态变化
    /// </summary>
    public void StateChange() {
    }

    #endregion 方法
}
