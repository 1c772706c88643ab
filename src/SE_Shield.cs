/// <summary>
/// 屏幕特效 Shield
/// </summary>
public class SE_Shield : ScreenEffect
{
}
