/// <summary>
/// 界面管理
/// </summary>
public class UIManager : SystemBase
{
    private static readonly UIManager mInstance = new UIManager();

    public static UIManager Instance
    {
        get
        {
            return mInstance;
        }
    }
}
