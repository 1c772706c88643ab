/// <summary>
/// 屏幕特效 Amazing2
/// </summary>
public class SE_Amazing2 : ScreenEffect
{
}
