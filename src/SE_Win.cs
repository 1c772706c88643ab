/// <summary>
/// 屏幕特效 Win
/// </summary>
public class SE_Win : ScreenEffect
{
}
