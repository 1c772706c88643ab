/// <summary>
/// 卡牌界面: ClearListener drops what listens to its cards; nothing in this build listens yet.
/// </summary>
public class CardPanel : UIBoxBase
{
    public void ClearListener()
    {
    }
}
