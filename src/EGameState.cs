/// <summary>
/// 游戏状态类型: the game states of a run; the ones between the road and the battle space are
/// the passages into and out of it.
/// </summary>
public enum EGameState
{
    GSMain,
    GSGame,
    GSEndless,
    GSBattleSpace,
    GSG2B,
    GSB2G,
    GSE2B,
    GSB2E,
}
