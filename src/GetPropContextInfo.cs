using System.Collections.Generic;

/// <summary>
/// 获得道具信息: what GetPropPanel shows: each item id with its count, the folder of their icons
/// and the title's art.
/// </summary>
public class GetPropContextInfo
{
    public Dictionary<int, int> Items;
    public string IconPath;
    public string Title;

    public GetPropContextInfo(Dictionary<int, int> items, string iconPath = "Image/CommonIcon/", string title = "TitleCongratulationsGet")
    {
        Items = items;
        IconPath = iconPath;
        Title = title;
    }
}
