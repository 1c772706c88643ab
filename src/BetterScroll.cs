using UnityEngine.UI;

/// <summary>
/// 滚动区域
/// </summary>
public class BetterScroll : ScrollRect
{
}
