/// <summary>
/// 复活界面: offers a revive after a loss.
/// </summary>
public class ReBornPanel : UIBoxBase
{
}
