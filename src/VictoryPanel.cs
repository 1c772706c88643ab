/// <summary>
/// 胜利界面: the result of a finished pass.
/// </summary>
public class VictoryPanel : UIBoxBase
{
    protected override void OnUpdateSureArrow()
    {
        base.OnUpdateSureArrow();
        GameStateManager.Instance.ChangeGS<GSMain>();
    }
}
