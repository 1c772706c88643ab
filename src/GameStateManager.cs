/// <summary>
/// 游戏状态管理: enters the first state at init and runs the current one.
/// </summary>
public class GameStateManager : SystemBase
{
    private static readonly GameStateManager mInstance = new GameStateManager();

    private IBaseGameState mCurrentGS;

    public static GameStateManager Instance
    {
        get
        {
            return mInstance;
        }
    }

    public IBaseGameState pCurrentGS
    {
        get
        {
            return mCurrentGS;
        }
    }

    protected override void OnInit()
    {
        base.OnInit();
        ChangeGS<GSMain>();
    }

    public void ChangeGS<T>() where T : IBaseGameState, new()
    {
        SwitchGS(new T());
    }

    /// <summary>
    /// The state left sees in its Exit which state comes next.
    /// </summary>
    public void SwitchGS(IBaseGameState gs)
    {
        ResumeGS(gs);
        gs.Enter();
    }

    /// <summary>
    /// Takes up again, without a new Enter, a state whose Exit kept what it had (the run, while the
    /// role was in the battle space).
    /// </summary>
    public void ResumeGS(IBaseGameState gs)
    {
        IBaseGameState last = mCurrentGS;
        mCurrentGS = gs;
        if (last != null)
        {
            last.Exit();
        }
    }

    protected override void OnSystemUpdate(float deltaTime)
    {
        base.OnSystemUpdate(deltaTime);
        if (mCurrentGS != null)
        {
            mCurrentGS.Update(deltaTime);
        }
    }

    protected override void OnSystemDestroy()
    {
        base.OnSystemDestroy();
        if (mCurrentGS != null)
        {
            mCurrentGS.Exit();
            mCurrentGS = null;
        }
    }
}
