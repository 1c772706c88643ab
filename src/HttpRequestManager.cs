/// <summary>
/// 网络请求管理
/// </summary>
public class HttpRequestManager : SystemBase
{
    private static readonly HttpRequestManager mInstance = new HttpRequestManager();

    public static HttpRequestManager Instance
    {
        get
        {
            return mInstance;
        }
    }
}
