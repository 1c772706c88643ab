/// <summary>
/// 复活礼包界面: when the role is lost, the revive package is offered through the gift panels;
/// taken, the role is revived. Declined (the package panel leads on to ReBornPanel), this page
/// goes away.
/// </summary>
public class ReBornPackPanel : UIBoxBase
{
    private const int REVIVE_GIFT_ID = 209;

    protected override void OnShow()
    {
        base.OnShow();
        SetOnUnRemoteRegister();
        UIManager.Instance.GiftClick(REVIVE_GIFT_ID, PackageDone, 1);
    }

    private void PackageDone(bool isTaken)
    {
        Hide();
        if (isTaken)
        {
            TimeManager.Instance.GameResume();
            RoleService.Instance.GetRunningRole().Reborn();
        }
    }
}
