/// <summary>
/// 界面文字
/// </summary>
public static class UILanguage
{
    public const string DailyHadInfo = "今日奖励已领取,明天再来吧!";
}
