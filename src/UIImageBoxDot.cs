/// <summary>
/// 奖励格: a reward's icon ("Icon") and count ("Num"), with its tips ("Tips") where asked for, and
/// the "Dot" mark once it has been taken.
/// </summary>
public class UIImageBoxDot : UIImage
{
    public int Index;
    public bool AlreadyGetFlag;

    public void InitInfo(int count, string iconPath, bool alreadyGet, int index = 0, string tips = "", bool showTips = false)
    {
        Index = index;
        GetElement<UIImage>("Icon").SetSprit(ObjectLoader.GetSpriteBySpriteHolder(iconPath));
        GetElement<UIText>("Num").SetText("x" + count);
        UIText tipsText = GetElement<UIText>("Tips");
        tipsText.SetText(tips);
        tipsText.gameObject.SetActive(showTips);
        AlreadyGet(alreadyGet);
    }

    public void AlreadyGet(bool alreadyGet)
    {
        AlreadyGetFlag = alreadyGet;
        transform.Find("Dot").gameObject.SetActive(alreadyGet);
    }
}
