/// <summary>
/// 屏幕特效 Amazing1
/// </summary>
public class SE_Amazing1 : ScreenEffect
{
}
