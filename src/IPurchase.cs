/// <summary>
/// 支付结果: a page that listens to PurchaseManager while it is shown.
/// </summary>
public interface IPurchase
{
    void onPurchaseSuccessed(int type);

    void onPurchaseFailed();
}
