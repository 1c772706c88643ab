/// <summary>
/// 屏幕特效 G2B
/// </summary>
public class SE_G2B : ScreenEffect
{
}
