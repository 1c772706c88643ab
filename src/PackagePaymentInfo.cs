using System;

/// <summary>
/// 礼包支付信息: the package that a gift panel shows, its payment code, where to go on cancel
/// (JumpFlag 1: back to the revive panel) and the callback that hears whether it was taken. A
/// paid package hears its payment while the panel is open.
/// </summary>
public class PackagePaymentInfo : IPurchase
{
    public int ShopID;
    public int payAction;
    public int JumpFlag;

    private Action<bool> mCallBack;

    public PackagePaymentInfo(int shopId, int jumpFlag, Action<bool> callBack)
    {
        ShopID = shopId;
        payAction = ConfigDataT<ShopData>.dataMap[shopId].payAction;
        JumpFlag = jumpFlag;
        mCallBack = callBack;
    }

    public void onPurchaseSuccessed(int type)
    {
        if (type == payAction)
        {
            Finish(true);
        }
    }

    public void onPurchaseFailed()
    {
    }

    /// <summary>
    /// Tells the callback once whether the package was taken.
    /// </summary>
    public void Finish(bool isTaken)
    {
        PurchaseManager.Instance.UnRegisterNotify(this);
        Action<bool> callBack = mCallBack;
        mCallBack = null;
        if (callBack != null)
        {
            callBack(isTaken);
        }
    }
}
