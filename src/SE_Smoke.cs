/// <summary>
/// 屏幕特效 Smoke
/// </summary>
public class SE_Smoke : ScreenEffect
{
}
