/// <summary>
/// 配置表管理
/// </summary>
public class CfgCollectorManager : SystemBase
{
    /// <summary>
    /// One instance, built by the static initializer. Because the reader fields are instance
    /// initializers, constructing it also constructs all five readers.
    /// </summary>
    private static readonly CfgCollectorManager mInstance = new CfgCollectorManager();

    // Read when the system is made, before any system's Init.
    private BossLogicCfgReader<BL_AttackData> mBossLogicAttackCfgReader = new BossLogicCfgReader<BL_AttackData>("Data/Config/BossLogic/BossLogicAttack");
    /// <summary>
    /// Like the attack reader, each of these is given its own table path under
    /// Data/Config/BossLogic, one reader per kind of boss logic: attack, dead, enter, stand and
    /// taunt.
    /// </summary>
    private BossLogicCfgReader<BL_DeadData> mBossLogicDeadCfgReader = new BossLogicCfgReader<BL_DeadData>("Data/Config/BossLogic/BossLogicDead");
    private BossLogicCfgReader<BL_EnterData> mBossLogicEnterCfgReader = new BossLogicCfgReader<BL_EnterData>("Data/Config/BossLogic/BossLogicEnter");
    private BossLogicCfgReader<BL_StandData> mBossLogicStandCfgReader = new BossLogicCfgReader<BL_StandData>("Data/Config/BossLogic/BossLogicStand");
    private BossLogicCfgReader<BL_TauntData> mBossLogicTauntCfgReader = new BossLogicCfgReader<BL_TauntData>("Data/Config/BossLogic/BossLogicTaunt");

    public static CfgCollectorManager Instance
    {
        get
        {
            return mInstance;
        }
    }

    /// <summary>
    /// Get-only accessors, so callers can use the readers but cannot replace them.
    /// </summary>
    public BossLogicCfgReader<BL_AttackData> pBossLogicAttackCfgReader
    {
        get { return mBossLogicAttackCfgReader; }
    }

    public BossLogicCfgReader<BL_DeadData> pBossLogicDeadCfgReader
    {
        get { return mBossLogicDeadCfgReader; }
    }

    public BossLogicCfgReader<BL_EnterData> pBossLogicEnterCfgReader
    {
        get { return mBossLogicEnterCfgReader; }
    }

    public BossLogicCfgReader<BL_StandData> pBossLogicStandCfgReader
    {
        get { return mBossLogicStandCfgReader; }
    }

    public BossLogicCfgReader<BL_TauntData> pBossLogicTauntCfgReader
    {
        get { return mBossLogicTauntCfgReader; }
    }
}
