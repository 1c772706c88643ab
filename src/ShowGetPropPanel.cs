using System.Collections.Generic;

/// <summary>
/// 显示获得道具: opens GetPropPanel over the current state for goods already credited.
/// </summary>
public class ShowGetPropPanel
{
    public void Init(Dictionary<int, int> goods, string iconPath, string title)
    {
        GetPropPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<GetPropPanel>(new GetPropContextInfo(goods, iconPath, title));
        if (panel != null)
        {
            panel.Show();
        }
    }
}
