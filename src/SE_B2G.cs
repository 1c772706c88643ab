/// <summary>
/// 屏幕特效 B2G
/// </summary>
public class SE_B2G : ScreenEffect
{
}
