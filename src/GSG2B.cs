/// <summary>
/// 进入战斗空间: the passage from the road into the battle space. The role stands while the screen
/// effect plays and the battle space is built out of sight; then GSBattleSpace. The run that it
/// leaves is kept for the role's return.
/// </summary>
public class GSG2B : IBaseGameState
{
    private readonly GSGame mRun;
    private ScreenEffect mEffect;

    public GSG2B()
    {
        mRun = (GSGame)GameStateManager.Instance.pCurrentGS;
        mRun.pInBattleSpace = true;
    }

    public override EGameState pGameState
    {
        get
        {
            return EGameState.GSG2B;
        }
    }

    public override void Enter()
    {
        base.Enter();
        mEffect = ScreenEffectManager.Instance.CreateScreenEffect((uint)E_EFFECTTPYE.G2B);
        CreateBattleSpaceManager.Instance.Build();
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
        PetService.Instance.Update(deltaTime);
        if (!mEffect.pIsPlaying)
        {
            GameStateManager.Instance.SwitchGS(new GSBattleSpace(mRun));
        }
    }

    public override void Exit()
    {
        base.Exit();
        if (!(GameStateManager.Instance.pNextGS is GSBattleSpace))
        {
            CreateBattleSpaceManager.Instance.Release();
            GSBattleSpace.EndRun(mRun);
        }
    }
}
