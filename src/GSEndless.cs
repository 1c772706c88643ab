/// <summary>
/// 无尽模式状态: the endless run.
/// </summary>
public class GSEndless : IBaseGameState
{
}
