/// <summary>
/// 战斗空间回到无尽模式: GSB2G back to the endless run.
/// </summary>
public class GSB2E : GSB2G
{
    public GSB2E(GSGame run)
        : base(run)
    {
    }

    public override EGameState pGameState
    {
        get
        {
            return EGameState.GSB2E;
        }
    }

    protected override CreateSectionManager pRoad
    {
        get
        {
            return CreateEndlessSectionManager.Instance;
        }
    }
}
