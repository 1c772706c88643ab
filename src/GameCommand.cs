/// <summary>
/// 游戏命令
/// </summary>
public static class GameCommand
{
    /// <summary>
    /// Loads the global settings table before any system starts.
    /// </summary>
    public static void GetGameGlobalData()
    {
    }
}
