/// <summary>
/// 复活礼包界面: offered when the role is lost.
/// </summary>
public class ReBornPackPanel : UIBoxBase
{
    protected override void OnUpdateBackArrow()
    {
        base.OnUpdateBackArrow();
        GameStateManager.Instance.ChangeGS<GSMain>();
    }
}
