/*
 * Keeps the run's HUD in step with GameData each frame and sends the remote to the running role
 * and to the skill buttons. SetStateData must hand over the goal array before OnShow. OnShow picks
 * the goal bar or the battle bar, and from the role's mode whether the prop buttons or the
 * role-skill buttons show. The remote matrix is built over whichever of those two groups is
 * active, so it is rebuilt whenever that changes. Touch and OK both reach the button handlers
 * bound in OnCreate.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏界面: the run's HUD: score, distance, gold taken, hp and the goal's bar (the battle space's
/// bar there), and the skill buttons: the props the player holds (bought with gold when none is
/// held), or the changer role's skills. The remote plays as the guide's prompts teach: Right jumps, Left
/// attacks; Up and Down walk the skill buttons and OK uses one; Back pauses.
/// </summary>
public class GamePanel : UIBoxBase
{
    /// <summary>
    /// Cooldown and gold price handed to every prop button on each show through SkillProp_Init.
    /// </summary>
    private const float SKILL_CD = 10f;
    private const int SKILL_GOLD = 200;

    private UIText Score;
    private UIText Distance;
    private UIText Gold;
    private UIText Hp;
    private GameBarElement GameBar;
    private BattleBarElement BattleBar;
    private GameObject Skills;
    private GameObject RoleSkills;
    private List<SkillElement> mSkills = new List<SkillElement>();
    private List<RoleSkillElement> mRoleSkills = new List<RoleSkillElement>();
    /// <summary>
    /// Set by SetStateData: index 0 is the game mode (0 hides the goal bar outside the battle
    /// space) and index 1 the count; OnShow reads both.
    /// </summary>
    private int[] mGoal;

    protected override void OnCreate()
    {
        base.OnCreate();
        Score = GetElement<UIText>("Score");
        Distance = GetElement<UIText>("Distance");
        Gold = GetElement<UIText>("Gold");
        Hp = GetElement<UIText>("Hp");
        GameBar = GetElement<GameBarElement>("GameBar");
        BattleBar = GetElement<BattleBarElement>("BattleBar");
        Skills = transform.Find("Skills").gameObject;
        // Each child of Skills becomes a button whose clicks go to SkillClick; the hierarchy's
        // order is also the order InitRemoteMap gives the remote.
        foreach (Transform skill in Skills.transform)
        {
            SkillElement element = GetElement<SkillElement>("Skills/" + skill.name);
            element.OnSkillClick = SkillClick;
            mSkills.Add(element);
        }
        RoleSkills = transform.Find("RoleSkills").gameObject;
        foreach (Transform skill in RoleSkills.transform)
        {
            RoleSkillElement element = GetElement<RoleSkillElement>("RoleSkills/" + skill.name);
            element.OnBindEventClick(RoleSkillClick);
            mRoleSkills.Add(element);
        }
        RemoteFinger = GetElement<UIImage>("RemoteFinger");
    }

    /// <summary>
    /// data: the goal's game mode and count, as the run hands them over.
    /// </summary>
    public override void SetStateData(object data, UIBoxBase box = null)
    {
        if (data != null)
        {
            mGoal = (int[])data;
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
        bool isBattle = GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSBattleSpace;
        // The goal bar shows only outside the battle space and only for a nonzero mode; for
        // example, mGoal {0, 5} in a normal run shows neither bar.
        GameBar.gameObject.SetActive(!isBattle && mGoal[0] != 0);
        BattleBar.gameObject.SetActive(isBattle);
        if (GameBar.gameObject.activeSelf)
        {
            GameBar.ShowInfo(mGoal[0], mGoal[1]);
        }
        if (isBattle)
        {
            BattleBar.ShowInfo(mGoal[0], mGoal[1]);
        }
        Role role = RoleService.Instance.GetRunningRole();
        bool isChanger = role.roleMode == EnumDataDef.RoleMode.MachRole;
        Skills.SetActive(!isChanger);
        RoleSkills.SetActive(isChanger);
        // Every prop button is reset on show, even when the group is hidden for a changer role.
        foreach (SkillElement skill in mSkills)
        {
            skill.SkillProp_Init(SKILL_CD, SkillElementConsume.ConsumeGold, SKILL_GOLD);
        }
        List<int> roleSkills = ConfigDataT<RoleData>.dataMap[role.Id].skillList;
        // Runs only for a changer role; slot numbers start at 1, and the role's skillList needs at
        // least as many entries as there are role-skill buttons.
        for (int i = 0; i < mRoleSkills.Count && isChanger; i++)
        {
            mRoleSkills[i].ShowInfo(i + 1, roleSkills[i], true);
        }
        // Built last, after the active group is chosen, because the map takes whichever group is
        // active.
        InitRemoteMap();
    }

    void Update()
    {
        GameData data = GameData.Instance;
        Score.SetText(data.CurScore.ToString());
        Distance.SetText(data.Distance + "m");
        // Shows the gold taken in this run, and 0 until any is taken.
        Gold.SetText(data.GainPropCtn.GetValueOrDefault(PlayerData.GOLD_ID).ToString());
        HP_Refresh();
        if (GameBar.gameObject.activeSelf)
        {
            GameBar.UpdateShowInfo();
        }
        if (BattleBar.gameObject.activeSelf)
        {
            BattleBar.UpdateShowInfo();
        }
    }

    public void HP_Refresh()
    {
        Hp.SetText(GameData.Instance.CurHp + "/" + GameData.Instance.MaxHp);
    }

    /// <summary>
    /// The guide's run keeps the skill buttons hidden until its prompts are through.
    /// </summary>
    public void StartGuideUI()
    {
        Skills.SetActive(false);
    }

    public void FinishGuideUI()
    {
        Skills.SetActive(true);
        // While Skills is hidden the map is built over RoleSkills, so rebuilding now points the
        // remote back at the prop buttons.
        InitRemoteMap();
    }

    /// <summary>
    /// A held prop, or else its price in gold, buys the prop's effect on the role.
    /// </summary>
    private void SkillClick(GameObject go)
    {
        SkillElement skill = go.GetComponent<SkillElement>();
        // The || keeps UseThisSkill from running while the skill is in use; when it refuses,
        // neither the cooldown nor any effect starts.
        if (skill.PropState == SkillElementState.InUse || !skill.UseThisSkill())
        {
            return;
        }
        skill.CDInit();
        Role role = RoleService.Instance.GetRunningRole();
        int propId = (int)skill.PropID;
        // A prop outside these four still starts the cooldown but calls nothing on the role.
        switch (skill.PropID)
        {
            case EnumDataDef.PropDataName.Bigger:
                role.Bigger(propId);
                break;
            case EnumDataDef.PropDataName.Sprint:
                role.Dash(propId);
                break;
            case EnumDataDef.PropDataName.MagicWand:
                role.MagicWand(propId);
                break;
            case EnumDataDef.PropDataName.Conversion:
                role.Conversion(propId);
                break;
        }
    }

    private void RoleSkillClick(GameObject go)
    {
        go.GetComponent<RoleSkillElement>().ButtonClick();
    }

    protected override void InitRemoteMap()
    {
        base.InitRemoteMap();
        // Leaves room for the larger group so that either group fits; when the active group is
        // smaller, some cells stay unset, which is why RemotePosition and OnUpdateSureArrow check
        // the key first.
        OnCreateRemoteNewVMap(Mathf.Max(mSkills.Count, mRoleSkills.Count));
        Transform skills = Skills.activeSelf ? Skills.transform : RoleSkills.transform;
        for (int i = 0; i < skills.childCount; i++)
        {
            AddRemoteMatrixUIElement(i, skills.GetChild(i).gameObject);
        }
        OnSetFingerHV();
        OnSetFingerTranform(RemotePosition());
    }

    protected override Vector3 RemotePosition()
    {
        // With no button at the current cell, the finger goes to the origin.
        return RemoteMatrixDic.ContainsKey(RemoteMatrixValue(CurRemoteV, CurRemoteH)) ? RemotePoint_Tf(CurrentSkill()) : Vector3.zero;
    }

    private Transform CurrentSkill()
    {
        Transform skills = Skills.activeSelf ? Skills.transform : RoleSkills.transform;
        // The matrix stores child names, which are looked up under the active group.
        return skills.Find(RemoteMatrixDic[RemoteMatrixValue(CurRemoteV, CurRemoteH)]);
    }

    protected override void OnUpdateUpArrow()
    {
        base.OnUpdateUpArrow();
        OnDownArrowMatrixControl();
    }

    protected override void OnUpdateDownArrow()
    {
        base.OnUpdateDownArrow();
        OnUpArrowMatrixControl();
    }

    protected override void OnUpdateSureArrow()
    {
        base.OnUpdateSureArrow();
        if (RemoteMatrixDic.ContainsKey(RemoteMatrixValue(CurRemoteV, CurRemoteH)))
        {
            // Clicking the button runs the handler bound in OnCreate, just as a touch does.
            CurrentSkill().GetComponent<UIButton>().OnPointerClick(null);
        }
    }

    protected override void OnUpdateRightArrow()
    {
        base.OnUpdateRightArrow();
        RoleService.Instance.GetRunningRole().AnimController.Jump();
    }

    protected override void OnUpdateLeftArrow()
    {
        base.OnUpdateLeftArrow();
        RoleService.Instance.GetRunningRole().AnimController.Attack();
    }

    protected override void OnUpdateBackArrow()
    {
        base.OnUpdateBackArrow();
        // Time is paused before the page shows; the current state makes the page on first use.
        TimeManager.Instance.GamePause();
        PausePanel pause = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<PausePanel>();
        if (pause != null)
        {
            pause.Show();
        }
    }
}
