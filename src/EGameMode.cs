/// <summary>
/// 游戏模式
/// </summary>
public enum EGameMode
{
    NormalGame,
    Endless,
}
