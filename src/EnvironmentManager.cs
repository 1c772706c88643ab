/// <summary>
/// 环境管理
/// </summary>
public class EnvironmentManager : SystemBase
{
    /// <summary>
    /// Built once when the type initializes; callers of Instance all share this object.
    /// </summary>
    private static readonly EnvironmentManager mInstance = new EnvironmentManager();

    public static EnvironmentManager Instance
    {
        get
        {
            return mInstance;
        }
    }
}
