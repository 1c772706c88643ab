/*
 * Runtime behaviour of a playable character built on Entity. Init picks an animation controller
 * from the second digit of the role id, collects three melee and three magic hit-box children (all
 * disabled), attaches attack animation events from GameAtkVerifyData, and creates a shadow and a
 * star counter. Each tick Execute runs GameUpdate, which handles keyboard shortcuts and advances
 * the controller and the power-up timers, and then advances the star counter. Power-ups (Bigger,
 * Shield, Conversion, fire) share one pattern: check AnimController states, apply an effect, add a
 * state, and schedule a Timer callback that removes it again.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using DG.Tweening;

public class Role : Entity
{
    /// <summary>
    /// Assigned in Init according to the role id; speed, state and animation calls are all
    /// forwarded to it.
    /// </summary>
    public AnimBaseController AnimController;
    public UnityEngine.Animator RoleAnimator { get; set; }

    /// <summary>
    /// Reads and writes the controller's speed directly, so it always matches GetCurSpeed and
    /// SetCurSpeed.
    /// </summary>
    public float pCurSpeed
    {
        get
        {
            return this.AnimController.CurSpeed;
        }
        set
        {
            this.AnimController.CurSpeed = value;
        }
    }
    public EnumDataDef.AnimState pCurAnimState
    {
        get
        {
            return this.AnimController.curAnimState;
        }
    }

    /// <summary>
    /// Dash duration in seconds, written by ZhuzhuXia's Dash, TimeDash and DeDash.
    /// </summary>
    public float dashTime;

    /// <summary>
    /// Melee boxes in the order HitBox1, HitBox2, HitBox3; HitBoxMethod and HideHitBox index into
    /// this list from 0.
    /// </summary>
    public List<HitBoxChecker> hitboxCheckerList;

    /// <summary>
    /// Magic boxes MagicHitBox1 to MagicHitBox3, indexed from 0 by MagicBoxMethod and
    /// HideMagicHitBox.
    /// </summary>
    List<MagicHitBoxChecker> MagicHitboxCheckerList;

    /// <summary>
    /// Five-second fire timer; FireAllItems creates or resets it, and GameUpdate advances it.
    /// </summary>
    Timer FireBoxTimer;
    /// <summary>
    /// True from FireAllItems until FireEndCallBack runs.
    /// </summary>
    public bool OnFire;

    /// <summary>
    /// Seconds of invincibility; Bigger adds to it, while ZhuzhuXia's dash methods overwrite it.
    /// </summary>
    public float InvincibleTime;

    /// <summary>
    /// Created in Init, updated in LateUpdate and destroyed in Exit.
    /// </summary>
    RenderShadow mRenderShadow;

    /// <summary>
    /// Reads transform.position directly; the Pos property inherited from Entity is neither read
    /// nor written here.
    /// </summary>
    public Vector3 GetPos()
    {
        return this.transform.position;

    }

    public void SetPos(Vector3 pos)
    {
        this.transform.position = pos;

    }
    /// <summary>
    /// Effect handle that FireAllItems and FireEndCallBack stop and clear whenever it is set.
    /// </summary>
    EffectItem FirePig;
    public bool isRebornGoingToRoad;
    /// <summary>
    /// Chosen in Init from the role id; TouchObstacle acts only when this is PigRole.
    /// </summary>
    public EnumDataDef.RoleMode roleMode;
    public override void Init(int roleId)
    {
        base.Init(roleId);

        this.Id = roleId;

        // The second character of the decimal id picks the mode. For example, roleId 1203 gives
        // "2", which selects MachRole with ChangerRoleAnimController, while a "1" there selects
        // PigRole with MainRoleAnimController. Substring throws for a one-digit id.
        int id = int.Parse(roleId.ToString().Substring(1, 1));
        if (id == 1)
        {
            this.roleMode = EnumDataDef.RoleMode.PigRole;
            AnimController = new MainRoleAnimController();
        }

        else if (id == 2)
        {
            this.roleMode = EnumDataDef.RoleMode.MachRole;
            AnimController = new ChangerRoleAnimController();
        }

        // The controller moves the CharacterController found on this same object.
        AnimController.CharacterCon = this.transform.GetComponent<CharacterController>();
        RoleAnimator = this.transform.GetComponent<UnityEngine.Animator>();



        OnFire = false;

        // Each melee box child is found by name, registered, and then disabled, so it detects hits
        // only after HitBoxMethod enables it.
        hitboxCheckerList = new List<HitBoxChecker>();
        Transform hitboxTrans = this.transform.FindChild("HitBox1");
        hitboxCheckerList.Add(hitboxTrans.GetComponent<HitBoxChecker>());
        hitboxTrans.gameObject.SetActive(false);

        hitboxTrans = this.transform.FindChild("HitBox2");
        hitboxCheckerList.Add(hitboxTrans.GetComponent<HitBoxChecker>());
        hitboxTrans.gameObject.SetActive(false);

        hitboxTrans = this.transform.FindChild("HitBox3");
        hitboxCheckerList.Add(hitboxTrans.GetComponent<HitBoxChecker>());
        hitboxTrans.gameObject.SetActive(false);


        // The magic boxes follow the same pattern; MagicBoxMethod maps them to indices 0 to 2.
        MagicHitboxCheckerList = new List<MagicHitBoxChecker>();
        hitboxTrans = this.transform.FindChild("MagicHitBox1");
        MagicHitboxCheckerList.Add(hitboxTrans.GetComponent<MagicHitBoxChecker>());
        hitboxTrans.gameObject.SetActive(false);

        hitboxTrans = this.transform.FindChild("MagicHitBox2");
        MagicHitboxCheckerList.Add(hitboxTrans.GetComponent<MagicHitBoxChecker>());
        hitboxTrans.gameObject.SetActive(false);

        hitboxTrans = this.transform.FindChild("MagicHitBox3");
        MagicHitboxCheckerList.Add(hitboxTrans.GetComponent<MagicHitBoxChecker>());
        hitboxTrans.gameObject.SetActive(false);


        // Attack events are added to the clips of this object's runtime animator controller, and
        // Idle clips are skipped. For every other clip, each GameAtkVerifyData key whose decimal
        // text contains the role id followed by the clip's animation type gets an event. For
        // example, Id 1101 and type 3 match any key containing "11013". The event calls the method
        // named by animMethodName, at the configured time, with the entry id as its int argument.
        UnityEngine.AnimationClip[] clips = RoleAnimator.runtimeAnimatorController.animationClips;
        foreach (UnityEngine.AnimationClip clip in clips)
        {
            if (AnimationDef.GetAnimationType(clip.name) == (int)EnumDataDef.AnimState.Idle)
            {
                continue;
            }
            foreach (var atkID in ConfigDataT<GameAtkVerifyData>.dataMap)
            {
                string idStr = atkID.Key.ToString();
                if (!idStr.Contains(this.Id.ToString() + AnimationDef.GetAnimationType(clip.name)))
                {
                    continue;
                }

                UnityEngine.AnimationEvent atkEvent = new UnityEngine.AnimationEvent();
                atkEvent.functionName = atkID.Value.animMethodName;
                atkEvent.intParameter = atkID.Value.id;
                atkEvent.time = atkID.Value.time;
                clip.AddEvent(atkEvent);
            }
        }

        // The controller enters its start state only once its CharacterController and the clip
        // events are in place.
        AnimController.Enter();

        this.mRenderShadow = new RenderShadow();
        this.mRenderShadow.SetTargetObject(this.gameObject);
        // The shadow is bound to this object and to the transform of CameraManager's main camera.
        this.mRenderShadow.CreateShadow(50, 0.6f, CameraManager.Instance.pMainCamera.pCamera.transform);

        // The star counter is built with 0.5 and OnCounterCallBack; GetStar feeds it and Execute
        // advances it.
        mGetStarCounter = Counter.CreateCounter(0.5f, new OnTimeFinishCallBack(this.OnCounterCallBack));

    }


    /// <summary>
    /// Takes an attack id like the intParameter carried by the events added in Init. Its fifth
    /// digit minus 1 selects the melee box; for example, 110121 has '2' there, which gives index 1,
    /// HitBox2, so valid digits are 1 to 3. The box is enabled, then every config entry with this
    /// id moves it and sets its BoxCollider size, and a zero size disables the box again.
    /// </summary>
    public void HitBoxMethod(int atkId)
    {
        int idex = int.Parse(atkId.ToString().Substring(4, 1));
        idex = idex - 1;
        hitboxCheckerList[idex].gameObject.SetActive(true);

        foreach (var hitskillId in ConfigDataT<GameAtkVerifyData>.dataMap)
        {
            if (hitskillId.Value.id == atkId)
            {

               
                hitboxCheckerList[idex].transform.localPosition = new Vector3(hitskillId.Value.boxPosX, hitskillId.Value.boxPosY, hitskillId.Value.boxPosZ);
                hitboxCheckerList[idex].transform.GetComponent<BoxCollider>().size = (new Vector3(hitskillId.Value.boxSizeX, hitskillId.Value.boxSizeY, hitskillId.Value.boxSizeZ));
                
                if (hitboxCheckerList[idex].transform.GetComponent<BoxCollider>().size == Vector3.zero)
                {
                    hitboxCheckerList[idex].gameObject.SetActive(false);

                }
            }
        }
    }



    /// <summary>
    /// The fifth digit minus 4 selects the box, so digits 4 to 6 map to MagicHitBox1 to 3; for
    /// example, '5' gives index 1. Unlike HitBoxMethod, a zero size leaves the box enabled.
    /// </summary>
    public void MagicBoxMethod(int atkId)
    {
        int idex = int.Parse(atkId.ToString().Substring(4, 1));
        idex = idex - 4;
        MagicHitboxCheckerList[idex].gameObject.SetActive(true);

        foreach (var hitskillId in ConfigDataT<GameAtkVerifyData>.dataMap)
        {
            if (hitskillId.Value.id == atkId)
            {

                MagicHitboxCheckerList[idex].transform.localPosition = new Vector3(hitskillId.Value.boxPosX, hitskillId.Value.boxPosY, hitskillId.Value.boxPosZ);
                MagicHitboxCheckerList[idex].transform.GetComponent<BoxCollider>().size = (new Vector3(hitskillId.Value.boxSizeX, hitskillId.Value.boxSizeY, hitskillId.Value.boxSizeZ));

            }
        }
    }




    /// <summary>
    /// Star counter created in Init; it stays null until then, so GetStar and Execute check for
    /// null first.
    /// </summary>
    Counter mGetStarCounter;

    /// <summary>
    /// Remaining big-mode duration in seconds; BiggerOver sets it to 0.
    /// </summary>
    public float biggerTime;
    public Timer BiggerTime;

    /// <summary>
    /// GameUpdate runs first, then the star counter, and both use the deltaTime passed in rather
    /// than Unity's frame time.
    /// </summary>
    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);

        this.GameUpdate(deltaTime);
        if (mGetStarCounter != null)
        {
            mGetStarCounter.Update(deltaTime);
        }

    }

    /// <summary>
    /// Each call adds one to the counter; the count that builds up decides the effect chosen in
    /// OnCounterCallBack.
    /// </summary>
    public void GetStar()
    {
        if (mGetStarCounter != null)
        {
            mGetStarCounter.AddCount();

        }
    }

    /// <summary>
    /// Keyboard shortcuts act on RoleService's running role, which is not necessarily this
    /// instance. Because of the else-if chain, at most one key is handled per frame.
    /// </summary>
    protected virtual void GameUpdate(float deltaTime)
    {
        if (Input.GetKeyDown(KeyCode.B))
        {
            RoleService.Instance.GetRunningRole().Shield();

        }

        else if (Input.GetKeyDown(KeyCode.A))
        {
            RoleService.Instance.GetRunningRole().Bigger((int)EnumDataDef.PropDataName.Bigger);

        }

        else if (Input.GetKeyDown(KeyCode.C))
        {
            RoleService.Instance.GetRunningRole().Conversion((int)EnumDataDef.PropDataName.Conversion);

        }

        else if (Input.GetKeyDown(KeyCode.D))
        {
            RoleService.Instance.GetRunningRole().MagicWand((int)EnumDataDef.PropDataName.MagicWand);
        }

       
        else if (Input.GetKeyDown(KeyCode.E))
        {
            RoleService.Instance.GetRunningRole().AnimController.Jump();

        }

        else if (Input.GetKeyDown(KeyCode.F))
        {
            RoleService.Instance.GetRunningRole().AnimController.Behit();

        }
        else if (Input.GetKeyDown(KeyCode.G))
        {
            RoleService.Instance.GetRunningRole().AnimController.Reborn();

        }
        else if (Input.GetKeyDown(KeyCode.H))
        {
            RoleService.Instance.GetRunningRole().AnimController.Win();

        }
        else if (Input.GetKeyDown(KeyCode.I))
        {
            RoleService.Instance.GetRunningRole().AnimController.Lose();

        }
        else if (Input.GetKeyDown(KeyCode.J))
        {
            RoleService.Instance.GetRunningRole().AnimController.StartRun();

        }
        else if (Input.GetKeyDown(KeyCode.K))
        {
            RoleService.Instance.GetRunningRole().AnimController.Attack();

        }
        else if (Input.GetKeyDown(KeyCode.L))
        {
            RoleService.Instance.GetRunningRole().AnimController.Fly3();

        }
        else if (Input.GetKeyDown(KeyCode.M))
        {
            RoleService.Instance.GetRunningRole().AnimController.Fly2();

        }

        else if (Input.GetKeyDown(KeyCode.T))
        {
            // T raises the time scale by 0.3 only while it is below 5, so 4.9 becomes 5.2 and then
            // stops rising. R lowers it only while it is above 0.5, so 0.7 becomes 0.4. O resets
            // it to 1.
            if (Time.timeScale < 5)
            {
                Time.timeScale += 0.3f;

            }
        }
        else if (Input.GetKeyDown(KeyCode.R))
        {
            if (Time.timeScale > 0.5)
            {
                Time.timeScale -= 0.3f;

            }
        }
        else if (Input.GetKeyDown(KeyCode.O))
        {
            Time.timeScale = 1f;
        }


        // After input, the controller and then the fire, bigger and conversion timers advance with
        // the same deltaTime; in Role these timers are advanced nowhere else.
        if (this.AnimController != null)
        {
            this.AnimController.Execute(deltaTime);

            
        }
        if (this.FireBoxTimer != null)
        {
            this.FireBoxTimer.Update(deltaTime);
        }
        if (this.BiggerTime != null)
        {
            this.BiggerTime.Update(deltaTime);
        }
        if (this.ConversionTime != null)
        {
            ConversionTime.Update(deltaTime);
        }

    }

    /// <summary>
    /// The index is zero-based, matching HitBoxMethod's digit minus 1.
    /// </summary>
    public void HideHitBox(int index)
    {
        hitboxCheckerList[index].gameObject.SetActive(false);
    }

    public void HideMagicHitBox(int index)
    {
        MagicHitboxCheckerList[index].gameObject.SetActive(false);
    }

    /// <summary>
    /// Unity calls LateUpdate after every Update, so the shadow follows the role's final position
    /// for the frame.
    /// </summary>
    public void LateUpdate()
    {
        if (mRenderShadow != null)
        {
            this.mRenderShadow.LateUpdate();

        }
    }



    /// <summary>
    /// Refused while dashing; the usage counters are bumped only after that check. An active shield
    /// is cancelled on the running role first. Scaling to the RoleData multiple over 0.3 s starts
    /// only when the role is not already Big, so a repeat pickup just refreshes the timer.
    /// </summary>
    public virtual void Bigger(int itemId = (int)EnumDataDef.PropDataName.Bigger)
    {
        if (AnimController.AnimStateCheck(EnumDataDef.AnimState.Dash))
        {
            return;
        }


        GameData.Instance.HugeUseNum++;
        EndlessTaskManager.Instance.SendTaskMsg(EnumDataDef.EndlessTaskType.GrowBigCnt, 1);
        
        if (AnimController.AnimStateCheck(EnumDataDef.AnimState.Shield))
        {
           
            RoleService.Instance.GetRunningRole().CancelShield();
        }

        
        if (!AnimController.AnimStateCheck(EnumDataDef.AnimState.Big))
        {

            transform.DOScale(ConfigDataT<RoleData>.dataMap[Id].multiple, 0.3f);
        }
        // basisTime is in milliseconds: for example, 8000 gives 8 s, which is also added to
        // InvincibleTime.
        biggerTime = ConfigDataT<PropData>.dataMap[itemId].basisTime*0.001f;

        InvincibleTime += biggerTime;

        // The new timer replaces the one held in BiggerTime, which is the only one GameUpdate
        // advances, so the countdown restarts from the full duration.
        BiggerTime = Timer.CreateTimer(biggerTime, new OnTimeFinishCallBack(BiggerOver));

        AnimController.AnimStateAdd(EnumDataDef.AnimState.Big);

    }

    /// <summary>
    /// Timer end: clears the duration, tweens the scale back to 1 over 0.3 s and removes the Big
    /// state.
    /// </summary>
    void BiggerOver(ParamTable pt)
    {
        biggerTime = 0;
        transform.DOScale(1, 0.3f);
        AnimController.AnimStateMin(EnumDataDef.AnimState.Big);

    }


    public virtual void Magnet(int itemId) { }
    public virtual void Dash(int itemId) { }
    public virtual void TimeDash(float time) { }
    public virtual void DeDash() { }

    public virtual void Behit()
    {
        AnimController.Behit();

    }

    /// <summary>
    /// Sets isRebornGoingToRoad before the controller plays its reborn sequence.
    /// </summary>
    public virtual void Reborn()
    {
        isRebornGoingToRoad = true;
        AnimController.Reborn();
    }
    /// <summary>
    /// The victory panel opens through the coroutine below, three seconds after the win animation
    /// starts.
    /// </summary>
    public virtual void Win()
    {
        AnimController.Win();

        this.StartCoroutine(this.OpenVictoryPanel(3.0f));

    }

    /// <summary>
    /// After the delay, a pet with SKILL_9 adds gold in proportion to current gold, with the skill
    /// value read as per mille; for example, 2000 gold and a value of 50 give (int)(2000 * 0.05) =
    /// 100. The panel is shown only if creating it returns one.
    /// </summary>
    IEnumerator OpenVictoryPanel(float delay)
    {
        yield return new WaitForSeconds(delay);          

        //胜利后打开结算界面。
        if (PetSkillUtil.IsHasSkill(PetSkillNameDef.SKILL_9) == true)
        {
            int gold = (int)(DataCenter.Instance.PlayerData.GoldNum * (ConfigDataT<PetData>.dataMap[DataCenter.Instance.PetDataHandle.curPetId].skill[PetSkillNameDef.SKILL_9] * 0.001f));
            DataCenter.Instance.PlayerData.AddGold(gold);
        }

        VictoryPanel victoryPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<VictoryPanel>(null, null);
        if (null != victoryPanel)
        {
            victoryPanel.Show();
        }
    }

    public virtual void StartRun(){ 
        AnimController.StartRun();
    }

    /// <summary>
    /// Refused while Big, dashing or already shielded, so the looping audio and effect start at
    /// most once until CancelShield runs. The effect handle is kept so CancelShield can stop it.
    /// </summary>
    public virtual void Shield()
    {

        if(AnimController.AnimStateCheck(EnumDataDef.AnimState.Big)||AnimController.AnimStateCheck(EnumDataDef.AnimState.Dash)||AnimController.AnimStateCheck(EnumDataDef.AnimState.Shield))
        {
            return;
        }


        GameData.Instance.IsShield = true;

        AudioManager.Instance.PlayAudio("item_shield",RoleService.Instance.GetRunningRole().transform,true,true);
        ShieldParticle = EffectManager.Instance.PlayEffect(this.transform, "10010", true);

        AnimController.AnimStateAdd(EnumDataDef.AnimState.Shield);
        //通知屏幕爪印特效
        ScreenEffectManager.Instance.CreateScreenEffect((uint)E_EFFECTTPYE.SHIELD);

    }
    /// <summary>
    /// Undoes Shield by clearing the flag, stopping the audio and the stored effect, playing a
    /// one-off effect and removing the Shield state. Bigger and the dash methods call it on the
    /// running role.
    /// </summary>
    public virtual void CancelShield()
    {
        GameData.Instance.IsShield = false;
        AudioManager.Instance.StopAudio("item_shield");
        EffectManager.Instance.StopEffect(ShieldParticle);
        EffectManager.Instance.PlayEffect(this.transform, "40005");


        AnimController.AnimStateMin(EnumDataDef.AnimState.Shield);
    }

    public virtual void MagicWand(int itemId = (int)EnumDataDef.PropDataName.MagicWand)
    {
    }


    /// <summary>
    /// There is no state check: each call reads the duration in milliseconds, replaces the timer
    /// and adds the Convert state, and ConversionOver removes that state.
    /// </summary>
    public virtual void Conversion(int itemId = (int)EnumDataDef.PropDataName.Conversion)
    {
        conversionTime = ConfigDataT<PropData>.dataMap[itemId].basisTime*0.001f;

        ConversionTime = Timer.CreateTimer(conversionTime, new OnTimeFinishCallBack(ConversionOver));
        AnimController.AnimStateAdd(EnumDataDef.AnimState.Convert);

    }

    void ConversionOver(ParamTable pd)
    {
        conversionTime = 0;

        AnimController.AnimStateMin(EnumDataDef.AnimState.Convert);


    }

    /// <summary>
    /// Fire lasts 5 s from the latest call. A missing or finished timer is created anew, while a
    /// running one is reset, so the period is extended rather than stacked.
    /// </summary>
    public virtual void FireAllItems(int itemId)
    {
        this.OnFire = true;
        if (FireBoxTimer == null || FireBoxTimer.pIsFinish)
        {
            FireBoxTimer = Timer.CreateTimer(5f, FireEndCallBack);
        }
        else
        {
            FireBoxTimer.Reset();
        }
        if (null != FirePig)
        {
            EffectManager.Instance.StopEffect(FirePig);
            FirePig = null; 
        }       

        AudioManager.Instance.PlayAudio("burn", this.transform, true, true);

    }

    /// <summary>
    /// Timer end: stops the burn audio and FirePig and clears OnFire.
    /// </summary>
    void FireEndCallBack(ParamTable pt)
    {
        AudioManager.Instance.StopAudio("burn");
        if (null != FirePig)
        {
            EffectManager.Instance.StopEffect(FirePig);
            FirePig = null;
        }

        this.OnFire = false;
    }
    public virtual void SetCurSpeed(float speed)
    {
        this.AnimController.CurSpeed = speed;
    }
    /// <summary>
    /// The current speed is also set to the new maximum.
    /// </summary>
    public virtual void SetMaxSpeed(float maxSpeed)
    {
        SetCurSpeed(maxSpeed);
        this.AnimController.MaxSpeed = maxSpeed;
    }

    public virtual float GetCurSpeed()
    {
        return this.AnimController.CurSpeed;
    }
    /// <summary>
    /// Only PigRole forwards obstacle hits to the controller; any other mode ignores them.
    /// </summary>
    public virtual void TouchObstacle(bool isHit, int hurt)
    {
        if (roleMode == EnumDataDef.RoleMode.PigRole)
        {
            AnimController.TouchObstacle(isHit, hurt);

        }
    }

    public virtual void GoonRunning()
    {
        AnimController.GoonRunning();
    }

    /// <summary>
    /// Starts the delayed reborn UI and marks the loss in GameData in the same call.
    /// </summary>
    public virtual void Lose()
    {
        Debug.LogError("Role Lost");
        AnimController.Lose();
        this.StartCoroutine(this.OpenRebornUI());
        GameData.Instance.IsLose = true;
      AudioManager.Instance.PlayAudio("UI_lose",this.transform);
    }

    /// <summary>
    /// The delay depends on the death type: HpLessDead waits the configured openRebornUITm, and any
    /// other type waits 0.5 s. The reborn panel is then created and shown.
    /// </summary>
    IEnumerator OpenRebornUI()
    {

        if (GameData.Instance.DeadType == EnumDataDef.DeadType.HpLessDead)
        {
            yield return new WaitForSeconds(SingletonNoMono<GameGlobalData>.Instance.openRebornUITm);
        }
        else
        {
            yield return new WaitForSeconds(0.5f);
        }

        UIBoxBase xPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<ReBornPackPanel>(null, null);
        xPanel.Show();
        base.StopCoroutine(OpenRebornUI());
    }

    public virtual void PlayMagic1()
    {
        AnimController.PlayMagic1();
    }

    public virtual void PlayMagic2()
    {
        AnimController.PlayMagic2();


    }

    public virtual void PlayMagic3()
    {
        AnimController.PlayMagic3();



    }

    EffectItem ShieldParticle;



    public float conversionTime;
    Timer ConversionTime;


    /// <summary>
    /// Destroys the shadow, returns this transform to "CharaterPool" and then exits the controller.
    /// </summary>
    public override void Exit()
    {
        base.Exit();

        if (this.mRenderShadow != null)
        {
            this.mRenderShadow.Destroy();
        }

        PoolsManager.Instance.ReturnPrefabToPool("CharaterPool", this.transform);
        AnimController.Exit();

    }

    public Vector3 rebornSafePos = Vector3.zero;

    public virtual void SetCurAnimState(EnumDataDef.AnimState animState)
    {
        AnimController.CurAnimState = animState;
    }


    /// <summary>
    /// Maps the counter's "Count" to a screen effect: 3 to 6 gives AMAZING_3, 7 to 10 gives
    /// AMAZING_2, 11 or more gives AMAZING_1, and below 3 gives none; for example, 8 gives
    /// AMAZING_2. Reactive is called afterwards whatever the count.
    /// </summary>
    void OnCounterCallBack(ParamTable pt)
    {
        int count = pt.GetInt32("Count");
       
        if (count >= 3 && count < 7)
        {

            ScreenEffectManager.Instance.CreateScreenEffect((uint)E_EFFECTTPYE.AMAZING_3);
        }
        else if (count >= 7 && count < 11)
        {
            ScreenEffectManager.Instance.CreateScreenEffect((uint)E_EFFECTTPYE.AMAZING_2);
        }
        else if (count >= 11)
        {
            ScreenEffectManager.Instance.CreateScreenEffect((uint)E_EFFECTTPYE.AMAZING_1);
        }
        if (this.mGetStarCounter != null)
        {
            this.mGetStarCounter.Reactive();
        }
    }

}
