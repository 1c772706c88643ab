/*
 * Shows a gift package popup and runs its purchase flow. OnCreate binds UI elements and effect
 * transforms into a shared GiftControlObject. SetStateData fills the popup from a
 * PackagePaymentInfo and ShopData config. OnShow and OnHide reset the shared flags, pause or
 * resume the game scene, and register or unregister with PurchaseManager. A confirm click only
 * sets a flag; Update then places the order either on the next frame (package type 0) or after a
 * real-time delay (type 1).
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class RolePackagePanel : UIBoxBase, IPurchase {
	/// <summary>
	/// Seconds of unscaled time since confirm was pressed; it only advances while sureClick is set.
	/// </summary>
	private float buyTime = 0;
    /// <summary>
    /// Set by the confirm button and consumed by Update, which clears it before ordering so one
    /// click yields one SureButtonClick call.
    /// </summary>
    private bool sureClick = false;
    GiftControlObject GConOB = new GiftControlObject();

    public RolePackagePanel() { 
    }

    protected override void OnCreate() {
        base.OnCreate();
        GConOB.GiftBG = GetElement<UIImage>("BG/BG2");
        GConOB.SureBtn = GetElement<UIButton>("SureBtn");
        GConOB.SureBtn.OnBindEventClick(this.ButtonClick);
        GConOB.CancelBtn = GetElement<UIButton>("CancelBtn");
        GConOB.CancelBtn.OnBindEventClick(this.ButtonClick);
        GConOB.BGTitle = GetElement<UIImage>("BGTitle");
        GConOB.PayInfo = GetElement<UIImage>("PayInfo");
        GConOB.InfoDetail = GetElement<UIImage>("InfoDetail");
        GConOB.InfoDetail_small = GetElement<UIImage>("InfoDetail_small");
        GConOB.ButtonInfo = GetElement<UIImage>("SureBtn/Img");
        GConOB.TXTID = GetElement<UIText>("ID");

        GConOB.EffectTf = this.transform.Find("BG/Effect");
        GConOB.EffectTf2 = this.transform.Find("BG/Effect2");
        GConOB.EffectTf3 = this.transform.Find("BG/Effect3");
        GConOB.EffectTf_Btn = this.transform.Find("SureBtn/Effect");
        GConOB.EffectTf_Bg = this.transform.Find("BG/EffectBg");
        GConOB.LinquBtnSpace = GetElement<UIImage>("SureBtn/BtnSpace");
    }

    protected override void OnShow()
    {
        base.OnShow();
        OnShow_Init();
        // Only the gameplay scene is paused, so showing the panel from other scenes leaves time
        // alone.
        if (Application.loadedLevelName == "GameScreen")
        {
            TimeManager.Instance.GamePause();
        }
        // Registering here and unregistering in OnHide limits purchase callbacks to the time the
        // panel is shown.
        PurchaseManager.Instance.RegisterNotify(this);
    }

    /// <summary>
    /// Resets per-show state so a panel shown again after hiding starts with a zero timer and
    /// unlocked buttons.
    /// </summary>
    void OnShow_Init()
    {
        GConOB.Init(this);
        buyTime = 0;
        sureClick = false;
        GConOB.SureClick = false;
        GConOB.InfoDetail_small_lock = false;
        GConOB.StartEffect();
        GConOB.PayInfoWithButtonControl();
    }
    protected override void OnHide() {
        base.OnHide();
        buyTime = 0;
        sureClick = false;
        GConOB.SureClick = false;
        GConOB.InfoDetail_small_lock = false;
        GConOB.StopEffect();
        MiscUIAnimationManager.Instance.StopEffect(GConOB.EffectTfID);
		// Resumes only when neither the pause panel nor the revive panel is still shown, so
		// closing this popup over them keeps the game paused.
		if (Application.loadedLevelName == "GameScreen") {
            PausePanel pausePanel = GameStateManager.Instance.pCurrentGS.GetUIPage<PausePanel>();
            ReBornPanel reBornPanel = GameStateManager.Instance.pCurrentGS.GetUIPage<ReBornPanel>();
            bool pauseShown = pausePanel != null && pausePanel.pIsShow;
            bool reBornShown = reBornPanel != null && reBornPanel.pIsShow;
            if (!pauseShown && !reBornShown) {
			    TimeManager.Instance.GameResume();
            }
		}
        PurchaseManager.Instance.UnRegisterNotify(this);
    }

    private void Update()
    {
        GConOB.TimeControl();
        if (sureClick)
        {
            // unscaledDeltaTime ignores Time.timeScale. For example, if PackageDelayTime returns 2
            // and the type is 1, the order goes out on the first frame where the total reaches 2
            // seconds.
            buyTime += Time.unscaledDeltaTime;
            if (buyTime >= SingletonNoMono<SystemCaller>.Instance.PackageDelayTime() && SingletonNoMono<SystemCaller>.Instance.PackageType() == 1)
            {
                sureClick = false;
                SureButtonClick();
            }
            else if (SingletonNoMono<SystemCaller>.Instance.PackageType() == 0)
            {
                sureClick = false;
                SureButtonClick();
            }
        }
    }
    public override void SetStateData(object data, UIBoxBase box = null)
    {
        // data must be a PackagePaymentInfo, because the ShopID read below relies on this cast.
        GConOB.ppInfo = data as PackagePaymentInfo;

        // This shop id is the key for every ShopData lookup below.
        int shopid = GConOB.ppInfo.ShopID;
        GConOB.TXTID.SetText(shopid.ToString());

        GConOB.GiftBG.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + ConfigDataT<ShopData>.dataMap[shopid].baseMapId));
        GConOB.BGTitle.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + ConfigDataT<ShopData>.dataMap[shopid].giftTitleId));
        // Both detail images are hidden first, then exactly one is shown according to the package
        // type.
        GConOB.InfoDetail.gameObject.SetActive(false);
        GConOB.InfoDetail_small.gameObject.SetActive(false);

        if (SingletonNoMono<SystemCaller>.Instance.PackageType() == 0)
        {
            GConOB.SureBtn.GetComponent<Image>().overrideSprite = ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/packageNewBtn");
            GConOB.SureBtn.SetPosition(GConOB.org_pos);
            GConOB.InfoDetail.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + ConfigDataT<ShopData>.dataMap[shopid].artId));
            GConOB.InfoDetail.gameObject.SetActive(true);
        }
        else
        {
            // Any non-zero package type uses the small layout: the small button sprite, small_pos,
            // and the art id with a "_small" suffix.
            GConOB.SureBtn.GetComponent<Image>().overrideSprite = ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/packageNewBtn_small");
            GConOB.SureBtn.SetPosition(GConOB.small_pos);
            GConOB.InfoDetail_small.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + ConfigDataT<ShopData>.dataMap[shopid].artId + "_small"));
            GConOB.InfoDetail_small.gameObject.SetActive(true);
        }
    }
    void ButtonClick(GameObject go)
    {
        // The first click on either button locks both buttons. OnShow, OnHide or a failed purchase
        // lifts the lock, so repeated taps are ignored.
        if (!GConOB.InfoDetail_small_lock)
        {
            GConOB.InfoDetail_small_lock = true;
            if (go.name.Equals("CancelBtn"))
            {

                AudioManager.Instance.PlayAudio("UI_common_close", DataCenter.Instance.PlayerData.UICameraTrans
                                                     , false, true, EnumDataDef.AudioType.Sound, 0, 1);
                // JumpFlag 1 closes this popup and opens the revive panel; any other value just
                // closes it.
                if (GConOB.ppInfo.JumpFlag == 1)
                {
                    Hide();
                    ReBornPanel rbp = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<ReBornPanel>();
                    if (null != rbp)
                    {
                        rbp.Show();
                    }
                }
                else
                {
                    Hide();
                }

            }
            else if (go.name.Equals("SureBtn"))
            {
                // The order is not placed here; Update reads this flag and calls SureButtonClick.
                sureClick = true;
            }
        }
    }
    void SureButtonClick()
    {
        // Blocks a second OrderItem call until OnShow, OnHide or a purchase failure clears the
        // flag.
        if (!GConOB.SureClick)
        {
            GConOB.SureClick = true;
            AudioManager.Instance.PlayAudio("UI_common_button", DataCenter.Instance.PlayerData.UICameraTrans
                                                  , false, true, EnumDataDef.AudioType.Sound, 0, 1);
            PurchaseManager.Instance.OrderItem((int)GConOB.ppInfo.payAction);
        }
    }

    public void RolePackageSendCoods()
    {
        PetDataHandle tempPet = DataCenter.Instance.PetDataHandle;
        PlayerData tempPlayer = DataCenter.Instance.PlayerData;
        DataCenter.Instance.PlayerData = tempPlayer;
        DataCenter.Instance.PetDataHandle = tempPet;
    }

    #region IPurchase implementation

    public void onPurchaseSuccessed (int type)
    {
	}

	public void onPurchaseFailed ()
	{
        // Clears the timer and both locks so the player can press confirm again after a failed
        // purchase.
        buyTime=0;
        GConOB.SureClick = false;
        GConOB.InfoDetail_small_lock = false;
	}

	#endregion
}
