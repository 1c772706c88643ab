/// <summary>
/// 遥控事件管理
/// </summary>
public class EventRemoteManager : SystemBase
{
    /// <summary>
    /// Created once at type initialization; every caller of Instance gets the same object.
    /// </summary>
    private static readonly EventRemoteManager mInstance = new EventRemoteManager();

    public static EventRemoteManager Instance
    {
        get
        {
            return mInstance;
        }
    }
}
