/// <summary>
/// 教学管理
/// </summary>
public class TutorialManager : SystemBase
{
    /// <summary>
    /// Created once with the class; Instance returns this same object on every call.
    /// </summary>
    private static readonly TutorialManager mInstance = new TutorialManager();

    public static TutorialManager Instance
    {
        get
        {
            return mInstance;
        }
    }
}
