/*
 * Role subclass that adds timed magnet, dash and magic-wand power-ups to those of Role. Each
 * power-up reads its duration in milliseconds from PropData or from the caller, converts it to
 * seconds, creates a fresh Timer whose callback undoes the effect, and adds an AnimController
 * state. GameUpdate advances these timers after Role's own per-frame work. Init zeroes the local
 * position before Role.Init and hides the wand trigger, which MagicWand enables later.
 */
using UnityEngine;

/// <summary>
/// 豪猪侠
/// </summary>
public class ZhuzhuXia : Role
{

    Transform MagicWandTrans;

    public override void Init(int roleId)
    {
        this.transform.localPosition = new Vector3(0,0,0);
        base.Init(roleId);

        // The MagicWandBox child starts hidden; MagicWand enables it and sets the radius of its
        // SphereCollider.
        MagicWandTrans = this.transform.FindChild("MagicWandBox");
        MagicWandTrans.gameObject.SetActive(false);
        // Rotation is set to 90 degrees about the vertical axis after Role.Init has finished,
        // since Role.Init does not set it.
        this.transform.rotation = Quaternion.Euler(0, 90, 0);

    }

    EffectItem MagnetParticle;
    Timer MagnetTime;

    protected override void GameUpdate(float deltaTime)
    {
        base.GameUpdate(deltaTime);

        // This class's power-up timers are advanced only here, after the Role timers that
        // base.GameUpdate advances.
        if (this.DashTime != null)
        {
            this.DashTime.Update(deltaTime);
        }
        if (this.MagicWandTime != null)
        {
            this.MagicWandTime.Update(deltaTime);
        }
        if (this.MagnetTime != null)
        {
            this.MagnetTime.Update(deltaTime);
        }
        // D is also bound to MagicWand in base.GameUpdate, so one press on this role triggers both
        // the wand and a Sprint dash.
        if (Input.GetKeyDown(KeyCode.D))
        {
            RoleService.Instance.GetRunningRole().Dash((int)EnumDataDef.PropDataName.Sprint);

        }

    }
    public override void Magnet(int itemId)
    {
        
        // Refused while Big or dashing; the usage counters are bumped only after this check.
        if (AnimController.AnimStateCheck(EnumDataDef.AnimState.Big) || AnimController.AnimStateCheck(EnumDataDef.AnimState.Dash))
        {
            return;
        }

        GameData.Instance.MagnetUseNum++;
        EndlessTaskManager.Instance.SendTaskMsg(EnumDataDef.EndlessTaskType.MagnetCnt, 1);

        // Sound and particle start only on the first activation, so a repeat pickup only refreshes
        // the duration and timer, and MagnetOver stops the one stored effect.
        if (!AnimController.AnimStateCheck(EnumDataDef.AnimState.Magnetism))
        {
            AudioManager.Instance.PlayAudio("item_magnet", this.transform, true, true);
            MagnetParticle = EffectManager.Instance.PlayEffect(this.transform, "40013", true);
        }

        // The duration is published through GameData.MagnetTime; for example, basisTime 10000
        // gives 10 s. MagnetOver sets it back to 0.
        GameData.Instance.MagnetTime = ConfigDataT<PropData>.dataMap[itemId].basisTime*0.001f;

        // GameUpdate advances only the timer held in this field, so a new magnet restarts the full
        // countdown.
        MagnetTime = Timer.CreateTimer(GameData.Instance.MagnetTime, new OnTimeFinishCallBack(MagnetOver));

        AnimController.AnimStateAdd(EnumDataDef.AnimState.Magnetism);

    }

    void MagnetOver(ParamTable pt)
    {
        EffectManager.Instance.StopEffect(MagnetParticle);
        GameData.Instance.MagnetTime = 0;
        AudioManager.Instance.StopAudio("item_magnet");
        AnimController.AnimStateMin(EnumDataDef.AnimState.Magnetism);

    }




    public override void Dash(int itemId)
    {
        // Only Big blocks a dash. An active shield is cancelled first, and the controller's Dash
        // animation starts only if the role is not already dashing.
        if (AnimController.AnimStateCheck(EnumDataDef.AnimState.Big))
        {
            return;
        }
        GameData.Instance.FlyUseNum++;
        EndlessTaskManager.Instance.SendTaskMsg(EnumDataDef.EndlessTaskType.SprintCnt, 1);
        if (AnimController.AnimStateCheck(EnumDataDef.AnimState.Shield))
        {
            RoleService.Instance.GetRunningRole().CancelShield();
        }
        if (!AnimController.AnimStateCheck(EnumDataDef.AnimState.Dash))
        {
            AnimController.Dash();
        }
        dashTime = ConfigDataT<PropData>.dataMap[itemId].basisTime*0.001f;
        // InvincibleTime is overwritten here, whereas Role.Bigger adds to it.
        InvincibleTime = dashTime;
        GameData.Instance.DashTime = dashTime;

        DashTime = Timer.CreateTimer(dashTime, DashOver);

        AnimController.AnimStateAdd(EnumDataDef.AnimState.Dash);
    }

    void DashOver(ParamTable pd)
    {
        DeDash();
    }
    /// <summary>
    /// Works like Dash, but the caller gives the duration in milliseconds instead of PropData; for
    /// example, 3000 gives 3 s.
    /// </summary>
    public override void TimeDash(float time)
    {
        if (AnimController.AnimStateCheck(EnumDataDef.AnimState.Big))
        {
            return;
        }

        GameData.Instance.FlyUseNum++;
        EndlessTaskManager.Instance.SendTaskMsg(EnumDataDef.EndlessTaskType.SprintCnt, 1);

        if (AnimController.AnimStateCheck(EnumDataDef.AnimState.Shield))
        {
            RoleService.Instance.GetRunningRole().CancelShield();
        }
        if (!AnimController.AnimStateCheck(EnumDataDef.AnimState.Dash))
        {
            AnimController.Dash();
        }
        dashTime = time * 0.001f;
        GameData.Instance.DashTime = time * 0.001f;
        InvincibleTime = GameData.Instance.DashTime;

        DashTime = Timer.CreateTimer(dashTime, new OnTimeFinishCallBack(DashOver));

        AnimController.AnimStateAdd(EnumDataDef.AnimState.Dash);
    }

    /// <summary>
    /// Called from DashOver when the timer ends. It clears both dash durations, ends the
    /// controller's dash, stops DashEffect and removes the Dash state.
    /// </summary>
    public override void DeDash()
    {
        dashTime = 0;
        GameData.Instance.DashTime = 0;
        AnimController.DeDash();
        EffectManager.Instance.StopEffect(DashEffect);
        AnimController.AnimStateMin(EnumDataDef.AnimState.Dash);


    }

    EffectItem DashEffect;
    public Timer DashTime;

    float magicWandTime;
    Timer MagicWandTime;

    public override void MagicWand(int itemId = (int)EnumDataDef.PropDataName.MagicWand)
    {
        // The wand trigger is enabled, with its radius taken from GameGlobalData, only on first
        // use; later pickups just restart the timer.
        if (!AnimController.AnimStateCheck(EnumDataDef.AnimState.MagicWand))
        {
            MagicWandTrans.gameObject.SetActive(true);
            MagicWandTrans.GetComponent<SphereCollider>().radius = SingletonNoMono<GameGlobalData>.Instance.magicwandPropScoperadius;

        }
        magicWandTime = ConfigDataT<PropData>.dataMap[itemId].basisTime*0.001f;

        MagicWandTime = Timer.CreateTimer(magicWandTime, new OnTimeFinishCallBack(MagicWandOver));
        AnimController.AnimStateAdd(EnumDataDef.AnimState.MagicWand);

    }

    /// <summary>
    /// Timer end: clears the duration, hides the wand trigger again and removes the MagicWand
    /// state.
    /// </summary>
    void MagicWandOver(ParamTable pd)
    {
        magicWandTime = 0;


        MagicWandTrans.gameObject.SetActive(false);
        AnimController.AnimStateMin(EnumDataDef.AnimState.MagicWand);
    }


    /// <summary>
    /// Adds the WIN screen effect after Role.Win has started the win animation and the
    /// victory-panel coroutine.
    /// </summary>
    public override void Win()
    {
        
        base.Win();
        ScreenEffectManager.Instance.CreateScreenEffect((uint)E_EFFECTTPYE.WIN);

    }


}
