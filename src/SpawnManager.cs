/// <summary>
/// 对象生成管理
/// </summary>
public class SpawnManager : SystemBase
{
    private static readonly SpawnManager mInstance = new SpawnManager();

    public static SpawnManager Instance
    {
        get
        {
            return mInstance;
        }
    }
}
