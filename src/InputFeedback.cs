/// <summary>
/// 输入反馈
/// </summary>
public class InputFeedback : SystemBase
{
    /// <summary>
    /// Created once with the type; Instance returns this single object every time.
    /// </summary>
    private static readonly InputFeedback mInstance = new InputFeedback();

    public static InputFeedback Instance
    {
        get
        {
            return mInstance;
        }
    }
}
