using System.Collections.Generic;

/// <summary>
/// 无尽模式状态: the endless run: the road goes on until the role is lost.
/// </summary>
public class GSEndless : GSGame
{
    public override EGameState pGameState
    {
        get
        {
            return EGameState.GSEndless;
        }
    }

    public override EGameMode pGameMode
    {
        get
        {
            return EGameMode.Endless;
        }
    }

    protected override CreateSectionManager pRoad
    {
        get
        {
            return CreateEndlessSectionManager.Instance;
        }
    }

    public override void Enter()
    {
        pRoad.Build(new List<int> { SingletonNoMono<GameGlobalData>.Instance.endlessSections[0] });
        StartRun(0, 0);
    }
}
