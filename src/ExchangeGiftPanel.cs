/*
 * Shows a gift-exchange dialog for one prop and quantity passed in as ExchangeGiftData, and grants
 * it to the player on confirmation. SetStateData draws the prop icon and count. The exchange
 * button sends the pair through GetGiftProp, which checks for a combination package, then a bill
 * package, then falls back to granting the plain prop, and the panel then hides. The three input
 * fields are emptied on every show.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Payload for the dialog: Key is a prop ID, also used as the icon name under Image/CommonIcon, and
/// Value is the count.
/// </summary>
public class ExchangeGiftData
{
    public ExchangeGiftData(int _key, int _value,UIBoxBase _intentBox = null)
    {
        Key = _key;
        Value = _value;
        intentBox = _intentBox;
    }

    public int Key
    {
        get;
        set;
    }

    public int Value
    {
        get;
        set;
    }

    public UIBoxBase intentBox
    {
        get;
        set;
    }
}

public class ExchangeGiftPanel : UIBoxBase
{
    private UIButton CloseBtn;
    private UIButton ExchangeUrlBtn;
    private InputField ExchangeInputField;
    private InputField ExchangePlayer;
    private InputField ExchangePlayerPhone;
    private UIImageBoxDot ExchangeImageDot;

    private ExchangeGiftData ExchangeData;
    private bool InActionPlay;

    public ExchangeGiftPanel()
    {

    }

    protected override void OnCreate()
    {
        base.OnCreate();
        CloseBtn = GetElement<UIButton>("CloseBtn");
        CloseBtn.OnBindEventClick(BtnClick);
        ExchangeUrlBtn = GetElement<UIButton>("ExchangeUrlBtn");
        ExchangeUrlBtn.OnBindEventClick(BtnClick);

        ExchangeImageDot = GetElement<UIImageBoxDot>("ExchangeChild");

        ExchangeInputField = transform.Find("ExchangeInputField").GetComponent<InputField>();
        ExchangePlayer = transform.Find("ExchangePlayer").GetComponent<InputField>();
        ExchangePlayerPhone = transform.Find("ExchangePlayerPhone").GetComponent<InputField>();
    }

    protected override void OnHide()
    {
        base.OnHide();
    }

    protected override void OnShow()
    {
        base.OnShow();
        ExchangeInputField.text = string.Empty;
        ExchangePlayer.text = string.Empty;
        ExchangePlayerPhone.text = string.Empty;
        InActionPlay = false;
    }

    public override void SetStateData(object data, UIBoxBase box = null)
    {
        // data must be an ExchangeGiftData; any other object leaves ExchangeData null, and the
        // next line then throws.
        ExchangeData = data as ExchangeGiftData;
        ExchangeImageDot.InitInfo(ExchangeData.Value, "Image/CommonIcon/" + ExchangeData.Key.ToString(), false); 
    }

    /// <summary>
    /// Both buttons share this handler, which tells them apart by GameObject name.
    /// </summary>
    void BtnClick(GameObject go)
    {
        if (go.name.Equals("CloseBtn"))
        {
            Hide();
        }
        else if (go.name.Equals("ExchangeUrlBtn"))
        {
            GetGiftProp(new System.Collections.Generic.KeyValuePair<int, int>(ExchangeData.Key, ExchangeData.Value));
            Hide();
        }
    }

    /// <summary>
    /// The checks run in order, so an ID that passes the combination test never reaches the bill
    /// test.
    /// </summary>
    private void GetGiftProp(System.Collections.Generic.KeyValuePair<int, int> DictoryKey)
    {
        //优先先判断捆绑包
        if (CombinationPackage(DictoryKey.Key))
        {
            // The combination branch grants nothing unless the prop links to a shop entry and
            // exactly one was exchanged. In that case every item of the shop entry is added and
            // shown in the popup.
            if (ConfigDataT<PropData>.dataMap[DictoryKey.Key].searchShopID != 0
                && DictoryKey.Value == 1)
            {
                PlayerData propData = DataCenter.Instance.PlayerData;
                //给类型捆绑包奖励
                System.Collections.Generic.Dictionary<int, int> dic = ConfigDataT<ShopData>.dataMap[ConfigDataT<PropData>.dataMap[DictoryKey.Key].searchShopID].getItem;
                foreach (var item in dic)
                {
                    propData.AllAdd(item.Key, item.Value);
                }
                //通用奖励弹窗
                GetPropContextInfo proptContextInfo = new GetPropContextInfo(dic);

                GetPropPanel getPropPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<GetPropPanel>(proptContextInfo);
                if (null != getPropPanel)
                {
                    getPropPanel.Show();
                }
            }
        }
        //判断账单捆绑包
        else if (BillPackage(DictoryKey.Key))
        {
            // Bill package IDs return without granting or showing anything; the caller still hides
            // the panel.
            return;
        }
        //判断普通道具
        else//普通道具
        {
            // A plain prop is wrapped in a one-entry dictionary so it goes through the same grant
            // loop and popup.
            System.Collections.Generic.Dictionary<int, int> dic = new System.Collections.Generic.Dictionary<int, int>();
            dic.Add(DictoryKey.Key, DictoryKey.Value);

            PlayerData propData = DataCenter.Instance.PlayerData;
            foreach (var item in dic)
            {
                propData.AllAdd(item.Key, item.Value);
            }
            //通用奖励弹窗
            GetPropContextInfo proptContextInfo = new GetPropContextInfo(dic);

            GetPropPanel getPropPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<GetPropPanel>(proptContextInfo);
            if (null != getPropPanel)
            {
                getPropPanel.Show();
            }
        }
    }

    /// <summary>
    /// 属性捆绑包
    /// </summary>
    private bool CombinationPackage(int PropID)
    {
        return false;
    }

    /// <summary>
    /// 账单捆绑包
    /// </summary>
    private bool BillPackage(int PropID)
    {
        // The range is inclusive: IDs 11031 through 11034 count, and 11035 does not.
        if ((PropID >= 11031 && PropID <= 11034)/*账单id*/)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
