/// <summary>
/// 战斗空间: the role fights the boss of CreateBattleSpaceManager on its road; when the boss is
/// gone, the passage back (GSB2G, or GSB2E from the endless run) returns the role to the run.
/// </summary>
public class GSBattleSpace : IBaseGameState
{
    private readonly GSGame mRun;

    public GSBattleSpace(GSGame run)
    {
        mRun = run;
    }

    public override EGameState pGameState
    {
        get
        {
            return EGameState.GSBattleSpace;
        }
    }

    public override EGameMode pGameMode
    {
        get
        {
            return mRun.pGameMode;
        }
    }

    /// <summary>
    /// Leaving the battle space for anything but the passage back ends the run it was kept for.
    /// </summary>
    public static void EndRun(GSGame run)
    {
        run.pInBattleSpace = false;
        run.Exit();
    }

    public override void Enter()
    {
        base.Enter();
        Role role = RoleService.Instance.GetRunningRole();
        role.SetPos(CreateBattleSpaceManager.Instance.GetNearestSafeRebornPointPos(role.transform));
        CreateBattleSpaceManager.Instance.pMonsterManager.ShowMonster();
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
        PetService.Instance.Update(deltaTime);
        CreateBattleSpaceManager.Instance.Update(deltaTime);
        if (!CreateBattleSpaceManager.Instance.pBoss.gameObject.activeSelf)
        {
            GameStateManager.Instance.SwitchGS(mRun is GSEndless ? new GSB2E(mRun) : new GSB2G(mRun));
        }
    }

    public override void Exit()
    {
        base.Exit();
        CreateBattleSpaceManager.Instance.Release();
        if (!(GameStateManager.Instance.pNextGS is GSB2G))
        {
            EndRun(mRun);
        }
    }
}
