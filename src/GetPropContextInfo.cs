using System.Collections.Generic;

/// <summary>
/// 获得道具信息: what GetPropPanel shows: each item id with its count, the folder of their icons
/// and the title's art; when it closes, who is told and which page shows again.
/// </summary>
public class GetPropContextInfo
{
    public Dictionary<int, int> Items;
    public string IconPath;
    public string Title;
    public IOnGetRewardFinish OnFinish;
    public UIBoxBase PrePanel;

    public GetPropContextInfo(Dictionary<int, int> items, string iconPath = "Image/CommonIcon/", string title = "TitleCongratulationsGet", IOnGetRewardFinish onFinish = null, UIBoxBase prePanel = null)
    {
        Items = items;
        IconPath = iconPath;
        Title = title;
        OnFinish = onFinish;
        PrePanel = prePanel;
    }
}
