/// <summary>
/// 屏幕特效 Injury
/// </summary>
public class SE_Injury : ScreenEffect
{
}
