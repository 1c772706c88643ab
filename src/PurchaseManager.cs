/// <summary>
/// 购买管理
/// </summary>
public class PurchaseManager : SystemBase
{
    private static readonly PurchaseManager mInstance = new PurchaseManager();

    public static PurchaseManager Instance
    {
        get
        {
            return mInstance;
        }
    }
}
