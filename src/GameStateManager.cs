/// <summary>
/// 游戏状态管理: enters the first state at init and runs the current one.
/// </summary>
public class GameStateManager : SystemBase
{
    private static readonly GameStateManager mInstance = new GameStateManager();

    private IBaseGameState mCurrentGS;

    private IBaseGameState mNextGS;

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

    /// <summary>
    /// The state that comes next, read by the Exit of the state left, which is still the current one.
    /// </summary>
    public IBaseGameState pNextGS
    {
        get
        {
            return mNextGS;
        }
    }

    /// <summary>
    /// A new player starts in the guided run of the first pass, where the build has the guide.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        if (SingletonNoMono<SystemCaller>.Instance.NewHand_Function() == 1 && !EXGuideManager.Instance.IsAllFinish())
        {
            PassDataHandle passes = DataCenter.Instance.PassData;
            passes.curGamePass = passes.curUnlockPass;
            SwitchGS(new GSGame(true));
        }
        else
        {
            ChangeGS<GSMain>();
        }
    }

    public void ChangeGS<T>() where T : IBaseGameState, new()
    {
        SwitchGS(new T());
    }

    /// <summary>
    /// The state left sees in its Exit, as pNextGS, which state comes next.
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
        mNextGS = gs;
        if (mCurrentGS != null)
        {
            mCurrentGS.Exit();
        }
        mCurrentGS = gs;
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
