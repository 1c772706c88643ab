/*
 * Scripted first-play tutorial shown over the game. Unless EXGuideManager reports every guide step
 * finished, OnShow starts the GamePanel guide UI and six coroutines at once. Each coroutine waits
 * its own delay from show, then shows one hint section and plays a voice line. The jump and attack
 * steps pause the game and register remote input. A fake button or the matching arrow key resumes
 * the game, plays the running role's animation, and hides every section. VictoryStep is called
 * from outside after a win, and its next-level action leaves the guide for the main game state.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class EXGuidePanel : UIBoxBase
{
    private GameObject Info;
    private GameObject JumpOne;
    private GameObject JumpTwo;
    private GameObject Attack;
    private GameObject BeforeBattleSpace;
    private GameObject InBattleSpace;
    private GameObject Victory;
    private GameObject JumpOneRemote;
    private GameObject JumpTwoRemote;
    private GameObject AttackRemote;
    private GameObject VictoryRemote;
    private UIButton FakeJumpBtnOne;
    private UIButton FakeJumpBtnTwo;
    private UIButton FakeAttackBtn;
    private UIButton FakeNextLvBtn;

    /// <summary>
    /// Holds every section root; SetGameObjInactive hides only what is listed here, so a new
    /// section must be added to it.
    /// </summary>
    private List<GameObject> MoveList;

    /// <summary>
    /// The hand hints are switched on or off together in OnShow, depending on FingerCtl_Function().
    /// </summary>
    private GameObject JumpOneFinger;
    private GameObject JumpTwoFinger;
    private GameObject AttackFinger;
    private GameObject VictoryFinger;

    protected override void OnCreate()
    {
        base.OnCreate();
        Info = transform.Find("Section/Info").gameObject;
        JumpOne = transform.Find("Section/JumpOne").gameObject;
        JumpTwo = transform.Find("Section/JumpTwo").gameObject;
        Attack = transform.Find("Section/Attack").gameObject;
        BeforeBattleSpace = transform.Find("Section/BeforeBattleSpace").gameObject;
        InBattleSpace = transform.Find("Section/InBattleSpace").gameObject;
        Victory = transform.Find("Section/Victory").gameObject;
        // Each interactive section has a RemoteCtl child, which is shown only when GamePlatform()
        // returns 1.
        JumpOneRemote = JumpOne.transform.Find("RemoteCtl").gameObject;
        JumpTwoRemote = JumpTwo.transform.Find("RemoteCtl").gameObject;
        AttackRemote = Attack.transform.Find("RemoteCtl").gameObject;
        VictoryRemote = Victory.transform.Find("RemoteCtl").gameObject;

        FakeJumpBtnOne = GetElement<UIButton>("Section/JumpOne/FakeJumpBtnOne");
        FakeJumpBtnOne.OnBindEventClick(OnButtonClick);

        FakeJumpBtnTwo = GetElement<UIButton>("Section/JumpTwo/FakeJumpBtnTwo");
        FakeJumpBtnTwo.OnBindEventClick(OnButtonClick);

        FakeAttackBtn = GetElement<UIButton>("Section/Attack/FakeAttackBtn");
        FakeAttackBtn.OnBindEventClick(OnButtonClick);

        FakeNextLvBtn = GetElement<UIButton>("Section/Victory/FakeNextLvBtn");
        FakeNextLvBtn.OnBindEventClick(OnButtonClick);

        MoveList = new List<GameObject>();
        MoveList.Add(Info);
        MoveList.Add(JumpOne);
        MoveList.Add(JumpTwo);
        MoveList.Add(Attack);
        MoveList.Add(BeforeBattleSpace);
        MoveList.Add(InBattleSpace);
        MoveList.Add(Victory);

        JumpOneFinger = transform.Find("Section/JumpOne/Hand").gameObject;
        JumpTwoFinger = transform.Find("Section/JumpTwo/Hand").gameObject;
        AttackFinger = transform.Find("Section/Attack/Hand").gameObject;
        VictoryFinger = transform.Find("Section/Victory/Hand").gameObject;
    }

    protected override void OnShow()
    {
        base.OnShow();
        if (SingletonNoMono<SystemCaller>.Instance.FingerCtl_Function() == 1)
        {
            JumpOneFinger.gameObject.SetActive(true);
            JumpTwoFinger.gameObject.SetActive(true);
            AttackFinger.gameObject.SetActive(true);
            VictoryFinger.gameObject.SetActive(true);
        }
        else
        {
            JumpOneFinger.gameObject.SetActive(false);
            JumpTwoFinger.gameObject.SetActive(false);
            AttackFinger.gameObject.SetActive(false);
            VictoryFinger.gameObject.SetActive(false);
        }

        // When every step is already finished, no coroutine starts, so the panel shows with all
        // sections left hidden.
        if (EXGuideManager.Instance.IsAllFinish() == false)
        {
            ShowGamePanelUI();
            // All coroutines start in the same frame, so each first argument counts from show, not
            // from the previous step; e.g. JumpTwo appears 3.9s after show, 0.6s after JumpOne.
            StartCoroutine(InfoStep(1.1F, 1.6F));
            StartCoroutine(JumpOneStep(3.3F));
            StartCoroutine(JumpTwoStep(3.9F));
            StartCoroutine(AttackStep(5.6F));
            StartCoroutine(BeforeBattleSpaceStep(6.5F, 1.7F));
            StartCoroutine(InBattleSpaceStep(11F, 1.6F));
        }
    }

    protected override void OnHide()
    {
        base.OnHide();
        SetGameObjInactive();
    }

    //Remote Contral
    protected override void OnRemoteRegister()
    {

    }

    /// <summary>
    /// Both remote hooks are left empty; remote input is turned on by SetOnRemoteRegister when an
    /// interactive step appears and turned off by SetOnUnRemoteRegister inside SetGameObjInactive.
    /// </summary>
    protected override void OnRemoteUnRegister()
    {

    }

    /// <summary>
    /// 显示GamePanelUI
    /// </summary>
    private void ShowGamePanelUI()
    {
        GamePanel gp = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<GamePanel>();
        if (null != gp)
        {
            gp.StartGuideUI();
        }
    }

    /// <summary>
    /// 隐藏section下的所有子节点
    /// </summary>
    private void SetGameObjInactive()
    {
        foreach (var item in MoveList)
        {
            // Checking activeSelf as well covers a section switched on under an inactive parent.
            if (item.activeInHierarchy || item.activeSelf)
            {
                item.SetActive(false);
            }
        }
        SetOnUnRemoteRegister();
    }

    // 两个BTn都可以处理
    private void OnButtonClick(GameObject go)
    {
        // Matched by GameObject name, so both jump buttons share one handler and their names must
        // stay distinct from the attack and next-level buttons.
        if (go.name == FakeJumpBtnOne.name || go.name == FakeJumpBtnTwo.name)
        {
            FakeJumpBtn_Func();
        }
        else if (go.name == FakeAttackBtn.name)
        {
            FakeAttackBtn_Func();
        }
        else if (go.name == FakeNextLvBtn.name)
        {
            FakeNextLvBtn_Func();
        }
    }

    private void FakeNextLvBtn_Func()
    {
        // Hides first, then records the target panel with JumpToUI before switching to GSMain:
        // RushModPanel when PublishMentGame() is 1, PassSelectPanel otherwise.
        Hide();
        if(SingletonNoMono<SystemCaller>.Instance.PublishMentGame()==1)
        {
            GSMain.JumpToUI(typeof(RushModPanel));
            GameStateManager.Instance.ChangeGS<GSMain>();
        }
        else
        {
            GSMain.JumpToUI(typeof(PassSelectPanel));
            GameStateManager.Instance.ChangeGS<GSMain>();
        }
    }

    private void FakeAttackBtn_Func()
    {
        // Resumes the time paused by AttackStep before starting the role's attack.
        TimeManager.Instance.GameResume();
        RoleService.Instance.GetRunningRole().AnimController.Attack();
        SetGameObjInactive();
    }

    private void FakeJumpBtn_Func()
    {
        TimeManager.Instance.GameResume();

        RoleService.Instance.GetRunningRole().AnimController.Jump();
        SetGameObjInactive();
    }

    #region 引导协程
    IEnumerator InfoStep(float timeBegin, float timeFinish)
    {
        // Runs immediately on show, before the first delay.
        SingletonNoMono<SystemCaller>.Instance.ShowAndroidTip();
        yield return new WaitForSeconds(timeBegin);
        // Gift logic runs only when PublishMentGame() is 1. If DropC_Function() is 1, gift 207 is
        // clicked, and its callback clicks gift 208 when DropD_Function() is 1; otherwise
        // RandomAction runs.
        if(SingletonNoMono<SystemCaller>.Instance.PublishMentGame()==1)
        {
            PlayerData pd = DataCenter.Instance.PlayerData;
            if (SingletonNoMono<SystemCaller>.Instance.DropC_Function() == 1)
            {
                UIManager.Instance.GiftClick(207, (flag) => 
                {
                    if (SingletonNoMono<SystemCaller>.Instance.DropD_Function() == 1)
                    {
                        UIManager.Instance.GiftClick(208, (flag2) => 
                        {

                        }, 0);
                    }
                }, 0);
            }
            else
            {
                RandomAction(pd);
            }
            // Writes pd, which RandomAction may have changed, back to DataCenter.
            DataCenter.Instance.PlayerData = pd;
        }
        yield return new WaitForSeconds(0.2f);
        Info.SetActive(true);
        PlaySoundInGuide("yindao1");
        // Info stays visible for timeFinish seconds; the SetGameObjInactive call that follows
        // hides every active section, not just Info.
        yield return new WaitForSeconds(timeFinish);
        SetGameObjInactive();
    }

    private void RandomAction(PlayerData pd)
    {
        // Random_Act 1 clicks the random package once and moves to 2, so later runs skip it;
        // DropC_Act is set to 1 either way.
        if (pd.Random_Act == 1)
        {
            UIManager.Instance.GiftClick(MonoSingleton<ActivityOnlineCtl>.Instance.Random_PackageID);
            pd.Random_Act = 2;
        }
        pd.DropC_Act = 1;
    }


    IEnumerator JumpOneStep(float timeBegin)
    {
        yield return new WaitForSeconds(timeBegin);
        JumpOne.SetActive(true);
        if (SingletonNoMono<SystemCaller>.Instance.GamePlatform() == 1)
        {
            JumpOneRemote.SetActive(true);
        }
        PlaySoundInGuide("yindao2");
        // Pausing and registering remote input makes the step wait until the jump button or the
        // right arrow resumes play.
        TimeManager.Instance.GamePause();
        SetOnRemoteRegister();
    }

    IEnumerator JumpTwoStep(float time)
    {
        yield return new WaitForSeconds(time);
        JumpTwo.SetActive(true);
        if (SingletonNoMono<SystemCaller>.Instance.GamePlatform() == 1)
        {
            JumpTwoRemote.SetActive(true);
        }
        PlaySoundInGuide("yindao3");
        TimeManager.Instance.GamePause();
        SetOnRemoteRegister();
    }

    IEnumerator AttackStep(float timeBegin)
    {
        yield return new WaitForSeconds(timeBegin);
        Attack.SetActive(true);
        if (SingletonNoMono<SystemCaller>.Instance.GamePlatform() == 1)
        {
            AttackRemote.SetActive(true);
        }

        // AttackStep calls FinishGuideUI, and InBattleSpaceStep calls it again later.
        GamePanel gp = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<GamePanel>();
        if (null != gp)
        {
            gp.FinishGuideUI();
        }
        PlaySoundInGuide("yindao4");
        TimeManager.Instance.GamePause();
        SetOnRemoteRegister();
    }

    IEnumerator BeforeBattleSpaceStep(float timeBegin, float timeFinish)
    {
        // The two battle-space steps need no input: each shows its section, waits timeFinish, then
        // hides all sections.
        yield return new WaitForSeconds(timeBegin);
        BeforeBattleSpace.SetActive(true);
        PlaySoundInGuide("yindao5");
        yield return new WaitForSeconds(timeFinish);
        SetGameObjInactive();
    }

    IEnumerator InBattleSpaceStep(float timeFirst, float timeSceond)
    {
        yield return new WaitForSeconds(timeFirst);
        InBattleSpace.SetActive(true);
        PlaySoundInGuide("yindao6");
        yield return new WaitForSeconds(timeSceond);
        SetGameObjInactive();
        GamePanel gp = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<GamePanel>();
        if (null != gp)
        {
            gp.FinishGuideUI();
        }
    }

    /// <summary>
    /// Unlike the jump and attack steps, VictoryStep does not pause the game; it registers remote
    /// input so the Sure arrow can trigger the next level.
    /// </summary>
    public void VictoryStep()
    {
        Show();
        Victory.SetActive(true);
        if (SingletonNoMono<SystemCaller>.Instance.GamePlatform() == 1)
        {
            VictoryRemote.SetActive(true);
        }

        PlaySoundInGuide("yindao7");
        SetOnRemoteRegister();
    }

    //Sound
    private void PlaySoundInGuide(string soundName)
    {
        AudioManager.Instance.PlayAudio(soundName, transform, false);
    }

    #endregion


    protected override void OnUpdateSureArrow()
    {
        base.OnUpdateSureArrow();
        // The Sure arrow acts only while the Victory section is showing.
        if (Victory.gameObject.activeSelf)
        {
            FakeNextLvBtn_Func();
        }
    }

    protected override void OnUpdateLeftArrow()
    {
        base.OnUpdateLeftArrow();
        // The left arrow attacks only while the Attack section is showing.
        if (Attack.gameObject.activeSelf)
        {
            FakeAttackBtn_Func();
        }
    }

    protected override void OnUpdateRightArrow()
    {
        base.OnUpdateRightArrow();
        // The right arrow jumps when either jump section is showing, with the same effect as
        // either fake jump button.
        if (JumpOne.gameObject.activeSelf)
        {
            FakeJumpBtn_Func();
        }
        else if (JumpTwo.gameObject.activeSelf)
        {
            FakeJumpBtn_Func();
        }
    }

    /// <summary>
    /// The up and down arrows only run the base behaviour; no guide step uses them.
    /// </summary>
    protected override void OnUpdateUpArrow()
    {
        base.OnUpdateUpArrow();
    }

    protected override void OnUpdateDownArrow()
    {
        base.OnUpdateDownArrow();
    }
}
