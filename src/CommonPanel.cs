/// <summary>
/// 通用栏: the bar with the player's gold and diamonds, kept up to date while shown. It takes no
/// remote keys: the page under it keeps them.
/// </summary>
public class CommonPanel : UIBoxBase
{
    private UIText Gold;
    private UIText Diamond;

    protected override void OnCreate()
    {
        base.OnCreate();
        Gold = GetElement<UIText>("Gold");
        Diamond = GetElement<UIText>("Diamond");
    }

    protected override void OnShow()
    {
        base.OnShow();
        SetOnUnRemoteRegister();
        SingletonNoMono<BindingWatcher>.Instance.UnWatch(BindingDataBase.ClassType.PlayeData, Refresh);
        SingletonNoMono<BindingWatcher>.Instance.Watch(BindingDataBase.ClassType.PlayeData, Refresh);
        Refresh(null);
    }

    protected override void OnHide()
    {
        base.OnHide();
        SingletonNoMono<BindingWatcher>.Instance.UnWatch(BindingDataBase.ClassType.PlayeData, Refresh);
    }

    private void Refresh(object data)
    {
        PlayerData player = DataCenter.Instance.PlayerData;
        Gold.SetText(player.GoldNum.ToString());
        Diamond.SetText(player.Credit.ToString());
    }
}
