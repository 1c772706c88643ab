/// <summary>
/// 闯关模式界面: the pass selection under the name that the published build's switch uses.
/// </summary>
public class RushModPanel : PassSelectPanel
{
}
