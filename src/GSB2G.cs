/// <summary>
/// 离开战斗空间: the passage from the battle space back to the run. The role is put back where it
/// took the battle-space prop and stands while the screen effect plays; then the run goes on.
/// </summary>
public class GSB2G : IBaseGameState
{
    private readonly GSGame mRun;
    private ScreenEffect mEffect;

    public GSB2G(GSGame run)
    {
        mRun = run;
    }

    public override EGameState pGameState
    {
        get
        {
            return EGameState.GSB2G;
        }
    }

    protected virtual CreateSectionManager pRoad
    {
        get
        {
            return CreateSectionManager.Instance;
        }
    }

    public override void Enter()
    {
        base.Enter();
        RoleService.Instance.GetRunningRole().SetPos(pRoad.pBattleSpaceResetPoint);
        mEffect = ScreenEffectManager.Instance.CreateScreenEffect((uint)E_EFFECTTPYE.B2G);
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
        PetService.Instance.Update(deltaTime);
        if (!mEffect.pIsPlaying)
        {
            mRun.pInBattleSpace = false;
            GameStateManager.Instance.ResumeGS(mRun);
        }
    }

    public override void Exit()
    {
        base.Exit();
        if (GameStateManager.Instance.pNextGS != mRun)
        {
            GSBattleSpace.EndRun(mRun);
        }
    }
}
