/*
 * Shows a free gift package taken from the shop config and grants its items when the confirm
 * button is pressed. All widgets, effect transforms and the close timer are held on a
 * GiftControlObject, which OnCreate fills and Update ticks through TimeControl. SetStateData takes
 * a PackagePaymentInfo and chooses the large or small layout. A confirm click adds the shop
 * entry's items to PlayerData, plays the reward effect and starts a timer whose callback hides the
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FreePackagePanel : UIBoxBase
{
    private GiftControlObject GConOB = new GiftControlObject();

    public FreePackagePanel()
    {

    }

    /// <summary>
    /// Unity calls this every frame; it forwards the tick to GConOB.TimeControl.
    /// </summary>
    void Update()
    {
        GConOB.TimeControl();
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        GConOB.GiftBG = GetElement<UIImage>("BG/BG2");
        GConOB.SureBtn = GetElement<UIButton>("SureBtn");
        GConOB.SureBtn.OnBindEventClick(ButtonClick);
        GConOB.BGTitle = GetElement<UIImage>("BGTitle");
        GConOB.InfoDetail = GetElement<UIImage>("InfoDetail");
        GConOB.InfoDetail_small = GetElement<UIImage>("InfoDetail_small");
        GConOB.AdInfo = GetElement<UIImage>("AdInfo");
        GConOB.TXTID = GetElement<UIText>("ID");

        //特效
        GConOB.EffectTf = transform.Find("BG/Effect");
        GConOB.EffectTf2 = transform.Find("BG/Effect2");
        GConOB.EffectTf3 = transform.Find("BG/Effect3");
        GConOB.EffectTf_Bg = transform.Find("BG/EffectBg");
        GConOB.EffectTf_Btn = transform.Find("SureBtn/Effect");
    }

    protected override void OnShow()
    {
        AudioManager.Instance.PlayAudio("GiftUI", DataCenter.Instance.PlayerData.UICameraTrans, false, true, EnumDataDef.AudioType.Sound, 0f, 1f);
        OnShow_Init();
    }
    private void OnShow_Init()
    {
        GConOB.Init(this);
        GConOB.StartEffect();
    }

    protected override void OnHide()
    {
        OnHide_Init();
    }
    private void OnHide_Init()
    {
    }

    /// <summary>
    /// Must run after OnCreate, because it writes into the widgets cached there, and before a
    /// confirm click, which reads ppInfo.ShopID.
    /// </summary>
    public override void SetStateData(object data, UIBoxBase box = null)
    {
        GConOB.ppInfo = data as PackagePaymentInfo;
        //判断是大小分档，并刷新数据
        int ShopID = GConOB.ppInfo.ShopID;
        GConOB.TXTID.SetText(ShopID.ToString());
        GConOB.GiftBG.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + ConfigDataT<ShopData>.dataMap[ShopID].baseMapId));
        GConOB.BGTitle.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + ConfigDataT<ShopData>.dataMap[ShopID].giftTitleId));
        GConOB.InfoDetail.gameObject.SetActive(false);
        GConOB.InfoDetail_small.gameObject.SetActive(false);
        // Package type 0 selects the large button sprite, org_pos and the full-size art. Any other
        // value selects the _small sprite, small_pos and the art name with _small appended. Both
        // detail images are hidden first, so only one ends up shown.
        if (SingletonNoMono<SystemCaller>.Instance.PackageType() == 0)
        {
            GConOB.SureBtn.GetComponent<Image>().overrideSprite = ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/packageNewBtn");
            GConOB.SureBtn.SetPosition(GConOB.org_pos);
            GConOB.InfoDetail.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + ConfigDataT<ShopData>.dataMap[ShopID].artId));
            GConOB.InfoDetail.gameObject.SetActive(true);
        }
        else
        {
            GConOB.SureBtn.GetComponent<Image>().overrideSprite = ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/packageNewBtn_small");
            GConOB.SureBtn.SetPosition(GConOB.small_pos);
            GConOB.InfoDetail_small.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + ConfigDataT<ShopData>.dataMap[ShopID].artId + "_small"));
            GConOB.InfoDetail_small.gameObject.SetActive(true);
        }
    }

    void ButtonClick(GameObject go)
    {
        // Only the first click takes the package; the timer it starts marks it as taken.
        if (go.name.Equals("SureBtn") && GConOB.ShowTime == null)
        {
            AudioManager.Instance.PlayAudio("UI_common_button", DataCenter.Instance.PlayerData.UICameraTrans, false, true, EnumDataDef.AudioType.Sound, 0f, 1f);
            AudioManager.Instance.PlayAudio("UI_reward", DataCenter.Instance.PlayerData.UICameraTrans, false, true, EnumDataDef.AudioType.Sound, 0f, 1f);
            GConOB.ShowTime = Timer.CreateTimer(GConOB.showTime, ShowTimeAction, null);
            GConOB.EffectTfID3 = GConOB.PlayGetEffect();
            // Items are granted on the click itself rather than when the timer fires.
            FreePackageSendCoods();
        }
    }

    /// <summary>
    /// Timer callback started by the confirm click; the ParamTable argument is not read.
    /// </summary>
    public void ShowTimeAction(ParamTable pt)
    {
        Hide();
    }
    /// <summary>
    /// Adds each item of the shop entry's getItem map, then assigns PlayerData and PetDataHandle
    /// back through DataCenter. The pet handle is read and written back unchanged.
    /// </summary>
    public void FreePackageSendCoods()
    {
        Dictionary<int, int> dic = ConfigDataT<ShopData>.dataMap[GConOB.ppInfo.ShopID].getItem;
        var pet = DataCenter.Instance.PetDataHandle;
        var prop = DataCenter.Instance.PlayerData;
        foreach (var item in dic)
        {
            prop.AllAdd(item.Key, item.Value);
        }
        DataCenter.Instance.PlayerData = prop;
        DataCenter.Instance.PetDataHandle = pet;
    }

}
