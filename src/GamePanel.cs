using UnityEngine;

/// <summary>
/// 游戏界面: the run's HUD. The remote plays as the guide's prompts teach: Right jumps, Left
/// attacks; Back pauses.
/// </summary>
public class GamePanel : UIBoxBase
{
    private UIText Hp;

    protected override void OnCreate()
    {
        base.OnCreate();
        Hp = GetElement<UIText>("Hp");
    }

    protected override void OnShow()
    {
        base.OnShow();
        HP_Refresh();
    }

    public void HP_Refresh()
    {
        Hp.SetText(GameData.Instance.CurHp + "/" + GameData.Instance.MaxHp);
    }

    public void StartGuideUI()
    {
    }

    public void FinishGuideUI()
    {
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
        GameStateManager.Instance.ChangeGS<GSMain>();
    }
}
