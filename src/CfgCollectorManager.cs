/// <summary>
/// 配置表管理
/// </summary>
public class CfgCollectorManager : SystemBase
{
    private static readonly CfgCollectorManager mInstance = new CfgCollectorManager();

    public static CfgCollectorManager Instance
    {
        get
        {
            return mInstance;
        }
    }
}
