/// <summary>
/// 体力管理
/// </summary>
public class EnergyManager : SystemBase
{
    /// <summary>
    /// Created once at type initialization and handed out through Instance.
    /// </summary>
    private static readonly EnergyManager mInstance = new EnergyManager();

    public static EnergyManager Instance
    {
        get
        {
            return mInstance;
        }
    }
}
