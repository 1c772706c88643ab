/// <summary>
/// 屏幕特效 Amazing3
/// </summary>
public class SE_Amazing3 : ScreenEffect
{
}
