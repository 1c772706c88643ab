using System.Collections.Generic;
using PlatformPay;

/// <summary>
/// 购买管理: orders an item from the platform's payment service and tells every listening page
/// the result. A paid package's goods (the ShopData row of that payAction) are credited here; the
/// shop's own items are credited by ShopPanel.
/// </summary>
public class PurchaseManager : SystemBase
{
    private static readonly PurchaseManager mInstance = new PurchaseManager();

    private List<IPurchase> mNotifyList = new List<IPurchase>();

    public static PurchaseManager Instance
    {
        get
        {
            return mInstance;
        }
    }

    public void RegisterNotify(IPurchase notify)
    {
        if (!mNotifyList.Contains(notify))
        {
            mNotifyList.Add(notify);
        }
    }

    public void UnRegisterNotify(IPurchase notify)
    {
        mNotifyList.Remove(notify);
    }

    public void OrderItem(int payAction)
    {
        PayService.Order(payAction, OnPayResult);
    }

    private void OnPayResult(int payAction, bool isPaid)
    {
        if (isPaid)
        {
            PlayerData player = DataCenter.Instance.PlayerData;
            foreach (ShopData shop in ConfigDataT<ShopData>.dataMap.Values)
            {
                if (shop.payAction == payAction)
                {
                    foreach (KeyValuePair<int, int> goods in shop.getItem)
                    {
                        player.AllAdd(goods.Key, goods.Value);
                    }
                }
            }
        }
        foreach (IPurchase notify in mNotifyList.ToArray())
        {
            if (isPaid)
            {
                notify.onPurchaseSuccessed(payAction);
            }
            else
            {
                notify.onPurchaseFailed();
            }
        }
    }

    protected override void OnSystemDestroy()
    {
        base.OnSystemDestroy();
        mNotifyList.Clear();
    }
}
