using UnityEngine;

/// <summary>
/// 复活界面: the last offer after a loss: revive for diamonds, or give up, which ends the run. The
/// run stands while it is up. OK revives, Back gives up.
/// </summary>
public class ReBornPanel : UIBoxBase
{
    private const int REVIVE_DIAMONDS = 10;

    protected override void OnCreate()
    {
        base.OnCreate();
        GetElement<UIText>("Content/Price").SetText(REVIVE_DIAMONDS.ToString());
        GetElement<UIButton>("Content/ReviveBtn").OnBindEventClick(ButtonClick);
        GetElement<UIButton>("Content/GiveUpBtn").OnBindEventClick(ButtonClick);
    }

    protected override void OnShow()
    {
        base.OnShow();
        TimeManager.Instance.GamePause();
    }

    private void ButtonClick(GameObject go)
    {
        if (go.name == "GiveUpBtn")
        {
            Hide();
            TimeManager.Instance.GameResume();
            GameStateManager.Instance.ChangeGS<GSMain>();
        }
        else if (DataCenter.Instance.PlayerData.MinusProp(PlayerData.DIAMOND_ID, REVIVE_DIAMONDS))
        {
            Hide();
            TimeManager.Instance.GameResume();
            RoleService.Instance.GetRunningRole().Reborn();
        }
        else
        {
            UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "钻石不足!");
        }
    }

    protected override void OnUpdateSureArrow()
    {
        base.OnUpdateSureArrow();
        ButtonClick(transform.Find("Content/ReviveBtn").gameObject);
    }

    protected override void OnUpdateBackArrow()
    {
        base.OnUpdateBackArrow();
        ButtonClick(transform.Find("Content/GiveUpBtn").gameObject);
    }
}
