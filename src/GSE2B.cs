/// <summary>
/// 无尽模式进入战斗空间: GSG2B from the endless run.
/// </summary>
public class GSE2B : GSG2B
{
    public override EGameState pGameState
    {
        get
        {
            return EGameState.GSE2B;
        }
    }
}
