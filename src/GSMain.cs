/// <summary>
/// 主界面状态: the first state of the game.
/// </summary>
public class GSMain : IBaseGameState
{
}
