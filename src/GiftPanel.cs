using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 礼物: a gift that waits for the player: OK takes its goods (the ShopData row of the gift) and
/// Back leaves it; the callback hears which.
/// </summary>
public class GiftPanel : UIBoxBase
{
    private int mGiftId;
    private Action<bool> mCallBack;

    protected override void OnCreate()
    {
        base.OnCreate();
        GetElement<UIButton>("Content/SureBtn").OnBindEventClick(ButtonClick);
    }

    public void Setdata(int giftId, Action<bool> callBack)
    {
        mGiftId = giftId;
        mCallBack = callBack;
    }

    private void ButtonClick(GameObject go)
    {
        Close(true);
    }

    private void Close(bool isTaken)
    {
        Hide();
        if (isTaken)
        {
            Dictionary<int, int> goods = ConfigDataT<ShopData>.dataMap[mGiftId].getItem;
            foreach (KeyValuePair<int, int> item in goods)
            {
                DataCenter.Instance.PlayerData.AllAdd(item.Key, item.Value);
            }
            new ShowGetPropPanel().Init(goods, "Image/CommonIcon/", "TitleCongratulationsGet");
        }
        if (mCallBack != null)
        {
            mCallBack(isTaken);
        }
    }

    protected override void OnUpdateSureArrow()
    {
        base.OnUpdateSureArrow();
        Close(true);
    }

    protected override void OnUpdateBackArrow()
    {
        base.OnUpdateBackArrow();
        Close(false);
    }
}
