/// <summary>
/// 进入战斗空间: the passage from the road into the battle space.
/// </summary>
public class GSG2B : IBaseGameState
{
    public override EGameState pGameState
    {
        get
        {
            return EGameState.GSG2B;
        }
    }
}
