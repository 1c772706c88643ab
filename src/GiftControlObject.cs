using UnityEngine;

/// <summary>
/// 礼包控制: the parts of a gift package panel and what they share: the package being shown,
/// its effects, the free panel's closing timer, and the remote (OK presses Sure, Back presses
/// Cancel) while the panel is on top.
/// </summary>
public class GiftControlObject
{
    public UIImage GiftBG;
    public UIImage BGTitle;
    public UIImage PayInfo;
    public UIImage InfoDetail;
    public UIImage InfoDetail_small;
    public UIImage ButtonInfo;
    public UIImage LinquBtnSpace;
    public UIImage AdInfo;
    public UIButton SureBtn;
    public UIButton CancelBtn;
    public UIText TXTID;
    public Transform EffectTf;
    public Transform EffectTf2;
    public Transform EffectTf3;
    public Transform EffectTf_Btn;
    public Transform EffectTf_Bg;

    public PackagePaymentInfo ppInfo;
    public bool SureClick;
    public bool InfoDetail_small_lock;
    public int EffectTfID;
    public int EffectTfID3;
    public Vector3 org_pos = new Vector3(0f, -220f, 0f);
    public Vector3 small_pos = new Vector3(0f, -140f, 0f);
    /// <summary>
    /// How long the free panel stays after its goods are taken.
    /// </summary>
    public float showTime = 1f;
    public Timer ShowTime;

    private UIBoxBase mPanel;
    private int mShowFrame;

    /// <summary>
    /// On each show: a paid package listens for its payment from now on.
    /// </summary>
    public void Init(UIBoxBase panel)
    {
        mPanel = panel;
        mShowFrame = Time.frameCount;
        ShowTime = null;
        if (ppInfo.payAction != 0)
        {
            PurchaseManager.Instance.RegisterNotify(ppInfo);
        }
    }

    public void StartEffect()
    {
        EffectTfID = MiscUIAnimationManager.Instance.PlayEffect("GiftEffect", EffectTf);
    }

    /// <summary>
    /// Stops the effects; a package closed without being taken tells its callback so.
    /// </summary>
    public void StopEffect()
    {
        MiscUIAnimationManager.Instance.StopEffect(EffectTfID);
        MiscUIAnimationManager.Instance.StopEffect(EffectTfID3);
        ppInfo.Finish(false);
    }

    /// <summary>
    /// The package is taken: its callback hears so, and the effect of getting it plays.
    /// </summary>
    public int PlayGetEffect()
    {
        ppInfo.Finish(true);
        return MiscUIAnimationManager.Instance.PlayEffect("GetEffect", EffectTf_Btn);
    }

    /// <summary>
    /// The price hint of the package, the remote's where the platform has one.
    /// </summary>
    public void PayInfoWithButtonControl()
    {
        ShopData shop = ConfigDataT<ShopData>.dataMap[ppInfo.ShopID];
        string hint = SingletonNoMono<SystemCaller>.Instance.GamePlatform() == (int)E_PLATFORM.TV ? shop.costHintRemoteId : shop.costHintId;
        PayInfo.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + hint));
    }

    public void TimeControl()
    {
        if (ShowTime != null)
        {
            ShowTime.Update(Time.unscaledDeltaTime);
        }
        // The key that opened the panel is not taken again.
        if (Time.frameCount == mShowFrame || !UIManager.Instance.IsRemoteTop(mPanel))
        {
            return;
        }
        if (Input.GetKeyDown(KeyCode.Return))
        {
            SureBtn.OnPointerClick(null);
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && CancelBtn != null)
        {
            CancelBtn.OnPointerClick(null);
        }
    }
}
