/// <summary>
/// 彩蛋倒计时
/// </summary>
public class EggsCountdownTime : SystemBase
{
    /// <summary>
    /// Built once when the type initializes; callers of Instance all get this object.
    /// </summary>
    private static readonly EggsCountdownTime mInstance = new EggsCountdownTime();

    public static EggsCountdownTime Instance
    {
        get
        {
            return mInstance;
        }
    }
}
