/// <summary>
/// 玩家数据中心
/// </summary>
public class DataCenter
{
    private static readonly DataCenter mInstance = new DataCenter();

    public PassDataHandle PassData = new PassDataHandle();

    public static DataCenter Instance
    {
        get
        {
            return mInstance;
        }
    }
}
