/// <summary>
/// 画质管理
/// </summary>
public class QualityHelper : SystemBase
{
    /// <summary>
    /// Created once with the type and shared by every caller of Instance.
    /// </summary>
    private static readonly QualityHelper mInstance = new QualityHelper();

    public static QualityHelper Instance
    {
        get
        {
            return mInstance;
        }
    }
}
