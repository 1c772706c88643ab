/// <summary>
/// 游戏状态基类: GameStateManager enters one state at a time.
/// </summary>
public class IBaseGameState
{
    public virtual void Enter()
    {
    }

    public virtual void Exit()
    {
    }

    public virtual void Update(float deltaTime)
    {
    }
}
