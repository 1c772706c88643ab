/*
 * Controls the transformed version of the running role: Enter takes RoleId from the current role's
 * changer id and adds an away animation and three magic animations to the shared table. Each frame
 * UpdateHandler runs the current animation, checks for ground with a short ray, applies landing
 * and gravity, picks the forward speed from the state, and moves the CharacterController by
 * velocity times frame time. The magic skills record the used skill id, play an effect at ground
 * height and kill monsters within a radius. Winning plays the away animation.
 */
using UnityEngine;

public class ChangerRoleAnimController : AnimBaseController
{
    private Vector3 playerPos;
    private Role role;

    public override void Enter()
    {
        // Must come before base.Enter, which loads its config and jump table through RoleId.
        RoleId = ConfigDataT<RoleData>.dataMap[DataCenter.Instance.RoleDataHandle.curRoleID].changerId;
        base.Enter();
        AnimationDic.Add("Attack2FSM", new Attack2FSM());
        AnimationDic.Add("Attack3FSM", new Attack3FSM());
        // Win and the three PlayMagic methods look up these entries.
        AnimationDic.Add("AwayFSM", new AwayFSM());
        AnimationDic.Add("Magic1FSM", new Magic1FSM());
        AnimationDic.Add("Magic2FSM", new Magic2FSM());
        AnimationDic.Add("Magic3FSM", new Magic3FSM());
    }

    protected override void UpdateHandler(float deltaTime)
    {
        role = RoleService.Instance.GetRunningRole();
        if (role == null)
        {
            return;
        }
        // The current animation runs before ground checks and movement, so changes it makes to the
        // state or velocity apply this same frame.
        if (CurAnimation != null)
        {
            CurAnimation.Execute(deltaTime);
        }

        // Casts 3 units down from 0.2 above the feet, hitting only the layers in mask 8192.
        IsGrounded = Physics.Raycast(PlayerRole.transform.position + rayCastOffset, Vector3.down, out GroundHit, 3f, 8192);

        // A hit counts as ground only within 0.2, the height of the ray start above the feet;
        // farther hits fall to the gravity branch.
        if (IsGrounded && GroundHit.distance <= 0.2f)
        {
            GameData.Instance.HitGroundY = GroundHit.point.y;
            if (moveDelta.y <= 0)    //已经落地
            {
                // Landing from a jump or a dash drop resets both jump counters, plays the landing
                // effect and restores full speed; a pending win is started on the first landing.
                if (JumpCount > 0 || CurAnimState == EnumDataDef.AnimState.FlyDrop)
                {
                    ChangeStateAnim(AnimationDic["KeepRunFSM"]);
                    JumpAtkCount = 0;
                    JumpCount = 0;
                    moveDelta.y = 0;

                    EffectManager.Instance.PlayEffect(PlayerRole.transform, "40002", false, true);

                    CurSpeed = MaxSpeed;

                    if (CurAnimState == EnumDataDef.AnimState.FlyDrop || CurAnimState == EnumDataDef.AnimState.SkillState)
                    {
                        CurAnimState = EnumDataDef.AnimState.Normal;
                    }

                    if (GameData.Instance.IsWin)
                    {
                        Win();
                    }
                }
                // Stops vertical motion when the feet are within the ray offset plus the
                // controller's skin width of the ground.
                if (GroundHit.distance <= rayCastOffset.y + CharacterCon.skinWidth)
                {
                    moveDelta.y = 0;
                }
            }
        }
        else
        {
            // Gravity adds up per frame: for example, gravity 30 at 0.02 s per frame lowers y
            // speed by 0.6 each frame.
            if ((CharacterCon.collisionFlags & CollisionFlags.Below) == 0)    //底部未接触时受重力下落
            {
                moveDelta.y -= ConfigDataT<RoleData>.dataMap[RoleId].gravity * deltaTime;
            }
            else
            {
                moveDelta.y = 0;
            }
        }

        // Born runs 20 units per second faster than normal; winning, being hit, magic and skill
        // states stand still.
        if (CurAnimState == EnumDataDef.AnimState.Born)
        {
            moveDelta.x = CurSpeed + 20;
        }
        else if (GameData.Instance.IsWin)
        {
            moveDelta.x = 0;
        }
        else if (curAnimState == EnumDataDef.AnimState.Behit)
        {
            moveDelta.x = 0;
        }
        else if (curAnimState == EnumDataDef.AnimState.Magic1)
        {
            moveDelta.x = 0;
        }
        else if (curAnimState == EnumDataDef.AnimState.Magic2)
        {
            moveDelta.x = 0;
        }
        else if (curAnimState == EnumDataDef.AnimState.Magic3)
        {
            moveDelta.x = 0;
        }
        else if (curAnimState == EnumDataDef.AnimState.SkillState)
        {
            moveDelta.x = 0;
        }
        else
        {
            moveDelta.x = CurSpeed;
        }

        // The four scene transition states also hold the role in place.
        if (GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSG2B || GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSB2G || GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSE2B || GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSB2E)
        {
            moveDelta.x = 0;
        }
        if (CharacterCon != null)
        {
            if (CurAnimState == EnumDataDef.AnimState.SkillState)
            {
                moveDelta.x = 0;
            }
            CharacterCon.Move(moveDelta * deltaTime);
        }
        // The base handler comes last and counts invincibility down.
        base.UpdateHandler(deltaTime);
    }

    public override void Jump()
    {
        base.Jump();
    }

    public override void Behit()
    {
        base.Behit();
    }

    public override void Attack()
    {
        base.Attack();
        // This sound plays after every call, even when the base method returned without attacking.
        AudioManager.Instance.PlayAudio("action_pig_atk", RoleService.Instance.GetRunningRole().transform, false, true, EnumDataDef.AudioType.Sound, 0, 1);
    }

    public override void PlayMagic1()
    {
        GameData.Instance.UsingSkillId = ConfigDataT<RoleData>.dataMap[RoleId].skillList[0];
        ChangeStateAnim(AnimationDic["Magic1FSM"]);
        // The effect is placed at y 0 below the role, not at the role's height.
        EffectManager.Instance.PlayEffect(new Vector3(PlayerRole.transform.position.x, 0, PlayerRole.transform.position.z), ConfigDataT<RoleData>.dataMap[RoleId].effect["skill1"], false, false);
        // Each magic uses its own radius and second argument, with skill 3 using the largest
        // values.
        CreateBattleSpaceManager.Instance.pMonsterManager.KillRangeMonster(15f, 0.4f);
    }

    public override void PlayMagic2()
    {
        GameData.Instance.UsingSkillId = ConfigDataT<RoleData>.dataMap[RoleId].skillList[1];
        ChangeStateAnim(AnimationDic["Magic2FSM"]);
        EffectManager.Instance.PlayEffect(new Vector3(PlayerRole.transform.position.x, 0, PlayerRole.transform.position.z), ConfigDataT<RoleData>.dataMap[RoleId].effect["skill2"], false, false);
        CreateBattleSpaceManager.Instance.pMonsterManager.KillRangeMonster(15f, 0.6f);
    }

    public override void PlayMagic3()
    {
        GameData.Instance.UsingSkillId = ConfigDataT<RoleData>.dataMap[RoleId].skillList[2];
        ChangeStateAnim(AnimationDic["Magic3FSM"]);
        EffectManager.Instance.PlayEffect(new Vector3(PlayerRole.transform.position.x, 0, PlayerRole.transform.position.z), ConfigDataT<RoleData>.dataMap[RoleId].effect["skill3"], false, false);
        CreateBattleSpaceManager.Instance.pMonsterManager.KillRangeMonster(20f, 1f);
    }

    /// <summary>
    /// Unlike the base Win, this does not set mIsWin or stop horizontal speed here; UpdateHandler
    /// already zeroes x while GameData reports a win.
    /// </summary>
    public override void Win()
    {
        ChangeStateAnim(AnimationDic["AwayFSM"]);
    }

    public override void CreateDeadItems()
    {
        if (IsCreateDeadItem)
        {
            return;
        }
        UpdateProperty();
        GameData.Instance.IsLose = true;
        IsCreateDeadItem = true;
        Lose();
    }

}
