/// <summary>
/// 屏幕特效 Skill
/// </summary>
public class SE_Skill : ScreenEffect
{
}
