/// <summary>
/// 屏幕特效 GameOpenning
/// </summary>
public class SE_GameOpenning : ScreenEffect
{
}
