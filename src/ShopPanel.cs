/*
 * Lists shop goods that the player holds in PlayerData.GoodsIDList, filtered by the selected tab,
 * and handles buying them. Each shown id gets a GoodsItem card built from its ShopData row, and a
 * card click passes the id back through OnGoodBuySucess to OnBuyGoodsSuceess. That method stores
 * the id in ItemID and runs OnBuyGoodsClick_Func. PayCost runs first, then the id either places a
 * PurchaseManager order, which is granted later in onPurchaseSuccessed after matching against
 * ItemID, or goes straight to SendGoods. OnShow registers the panel with PurchaseManager and the
 * PlayerData watcher and OnHide removes both; on the TV platform a three-row remote matrix of
 * tabs, arrows and cards drives focus and selection.
 */
using System.Collections.Generic;
using UnityEngine;
using UGUI;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Text;
using System;

public class ShopPanel : UIBoxBase, IPurchase
{
    /// <summary>
    /// One shop card. SetUI fills it from the ShopData row of a goods id, and a click on its cost
    /// button reports ItemID through OnGoodBuySucess. OnBuyGoodsClick invokes that delegate without
    /// a null check, so the owner must assign it before the card can be clicked; InitGoodsItem does
    /// this right after SetUI.
    /// </summary>
    class GoodsItem : UIElement
    {
        public delegate void GoodsDelegate(int GooodsId);
        public GoodsDelegate OnGoodBuySucess;
        /// <summary>
        /// Goods id shown by this card, set in SetUI and used as the key into
        /// ConfigDataT&lt;ShopData&gt;.dataMap; GetItemTF also finds cards by this value.
        /// </summary>
        public int ItemID;

        UIImage BG;
        UIImage GainTitle;
        UIImage GainType;
        UIText GainValue;
        UIImage Content;
        
        UIImage costHint;
        UIButton CostBtn;
        UIImage CostType;
        UIText CostValue;
        GameObject ExchangeImg;  //兑换次数图片
        UIImage BuyImg;  //购买文字
        int costId;

        Vector3 topGain = new Vector3(-50, 140, 0);
        Vector3 topValue = new Vector3(50, 140, 0);
        Vector3 buttomGain = new Vector3(-50, -125, 0);
        Vector3 buttomValue = new Vector3(50, -125, 0);

        /// <summary>
        /// Prefix for cost hint sprite names, chosen in SetUI: NameType 1 gives "TV_" and 2 gives
        /// "YB_". Any other NameType leaves the previous value, which is empty on a fresh card.
        /// </summary>
        string Head = string.Empty;
        /// <summary>
        /// Looks up the child elements by their paths under the card prefab. ExchangeImg reads
        /// .gameObject on the result of Transform.Find, so the prefab must contain
        /// CostBtn/ExchangeImg or this throws.
        /// </summary>
        protected override void OnCreate()
        {
            base.OnCreate();
            BG = this.GetElement<UIImage>("BG");
            GainTitle = this.GetElement<UIImage>("GainTitle");
            GainType = this.GetElement<UIImage>("GainType");
            GainValue = this.GetElement<UIText>("GainValue");
            Content = this.GetElement<UIImage>("Content");

            
            costHint = this.GetElement<UIImage>("costHint");
            CostBtn = this.GetElement<UIButton>("CostBtn");
            CostBtn.OnBindEventClick(OnBuyGoodsClick);
            CostType = this.GetElement<UIImage>("CostBtn/CostType");
            CostValue = this.GetElement<UIText>("CostBtn/CostValue");
            ExchangeImg = this.transform.Find("CostBtn/ExchangeImg").gameObject;
            BuyImg = this.GetElement<UIImage>("CostBtn/BuyImg");
        }

        void OnBuyGoodsClick(GameObject go)
        {
            OnGoodBuySucess(ItemID);
        }

        /// <summary>
        /// Fills the card from the ShopData row for goodsId: title, gain icon and amount,
        /// background, art, then the cost area. Every lookup indexes dataMap directly, so an id
        /// missing from ShopData throws KeyNotFoundException. The cost area has three outcomes:
        /// currency icon plus price for diamond or gold costs, a label and hint image for free
        /// goods (costItem and costValue both 0), and no change for any other cost.
        /// </summary>
        public void SetUI(int goodsId)
        {
            if ( SingletonNoMono<SystemCaller>.Instance.NameType() == 1) {
                Head = "TV_";
            } else if (SingletonNoMono<SystemCaller>.Instance.NameType() == 2) {
                Head = "YB_";
            }

            ItemID = goodsId;
            // One builder is reused for every sprite path; each use resets Length to 0 first so
            // paths do not run together.
            StringBuilder sb = new StringBuilder();
            string giftTitleId = ConfigDataT<ShopData>.dataMap[ItemID].giftTitleId;
            int type = ConfigDataT<ShopData>.dataMap[ItemID].type;
            int costType = ConfigDataT<ShopData>.dataMap[ItemID].costItem;

            sb.Length = 0;
            sb.AppendFormat(SHOP_IMAGE_PATH, giftTitleId);
            // A giftTitleId of "0" means no title; the title is then neither shown nor hidden
            // here, so it keeps whatever state the prefab gave it.
            if (giftTitleId != "0")
            {
                GainTitle.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(sb.ToString()));
                GainTitle.image.SetNativeSize();
                GainTitle.Show();
            }
            
            // Types below 3 show the first entry the getItem dictionary enumerates as the gain
            // icon and amount; other types hide both. Example: an entry with key K and value 200
            // shows sprite Image/CommonIcon/K and the text "200".
            if (type < 3)
            {
                sb.Length = 0;
                int i = 0;
                // The counter stops the loop after one entry. An empty getItem sets nothing, yet
                // GainType and GainValue are still shown with their earlier content.
                foreach (KeyValuePair<int, int> kv in ConfigDataT<ShopData>.dataMap[ItemID].getItem)
                {
                    if (i > 0)
                        break;

                    sb.AppendFormat("Image/CommonIcon/{0}", kv.Key);
                    GainType.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(sb.ToString()));
                    GainValue.SetText(kv.Value.ToString());
                    i++;
                }
                GainType.Show();
                GainValue.Show();
            }
            else
            {
                GainType.Hide();
                GainValue.Hide();
            }

            sb.Length = 0;
            // Background and art both resolve through SHOP_IMAGE_PATH; for example a baseMapId of
            // "abc" loads Image/EXShopPanel/abc.
            sb.AppendFormat(SHOP_IMAGE_PATH, ConfigDataT<ShopData>.dataMap[ItemID].baseMapId);
            BG.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(sb.ToString()));

            sb.Length = 0;
            string artid = ConfigDataT<ShopData>.dataMap[ItemID].artId;
            Content.gameObject.SetActive(true);

            sb.AppendFormat(SHOP_IMAGE_PATH, artid);
            Content.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(sb.ToString()));
            Content.image.SetNativeSize();
     
            sb.Length = 0;
            float costValue = ConfigDataT<ShopData>.dataMap[ItemID].costValue;
            
            // The hint sprite id comes from costHintRemoteId on the TV platform and from
            // costHintId elsewhere; only the free branch below uses it.
            string howtoGetId;
            if ( SingletonNoMono<SystemCaller>.Instance.GamePlatform() == (int)E_PLATFORM.TV) {
                howtoGetId = ConfigDataT<ShopData>.dataMap[ItemID].costHintRemoteId;
            } else {
                howtoGetId = ConfigDataT<ShopData>.dataMap[ItemID].costHintId;
            }

            // Diamond or gold costs show the currency icon from Image/CommonIcon/{costItem} and
            // the price, and hide the label and hint.
            if ((costType == PlayerData.DIAMOND_ID || costType == PlayerData.GOLD_ID) && costType != 10045)
            {
                CostType.gameObject.SetActive(true);
                BuyImg.gameObject.SetActive(false);
                CostValue.gameObject.SetActive(true);
                costHint.Hide();

                sb.AppendFormat("Image/CommonIcon/{0}", costType);
                Sprite spr = ObjectLoader.GetSpriteBySpriteHolder(sb.ToString());
                // The icon is only replaced when the sprite loads, so a missing sprite keeps the
                // previous icon.
                if (spr != null)
                    CostType.SetSprit(spr);
                // The float price prints with default formatting, so a costValue of 200 shows
                // "200".
                CostValue.SetText(costValue.ToString());

            }
            else if (costType == 0 && costValue == 0) //0是免费
            {
                // Free goods hide the currency icon and price and show a label sprite plus a hint
                // image.
                CostType.gameObject.SetActive(false);
                // Buy_Function 0, 1 and 2 pick the get, buy and rush-buy labels; any other value
                // keeps the label's current sprite.
                if ( SingletonNoMono<SystemCaller>.Instance.Buy_Function() == 0) {
                    BuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(ShopPanel.SHOP_IMAGE_PATH, "ShopGetImg" )));
                } else if ( SingletonNoMono<SystemCaller>.Instance.Buy_Function() == 1)  {
                    BuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(ShopPanel.SHOP_IMAGE_PATH, "ShopBuyImg" )));
                } else if ( SingletonNoMono<SystemCaller>.Instance.Buy_Function() == 2) {
                    BuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(ShopPanel.SHOP_IMAGE_PATH, "ShopQiangGouImg" )));
                }
                BuyImg.gameObject.SetActive(true);
                CostValue.gameObject.SetActive(false);
                costHint.Show();
                // The hint uses the "_d" sprite set when ShowTipHD_Function is 2 or
                // PublishMentGame is 0, and "_s" otherwise. Example: Head "TV_", howtoGetId "abc"
                // and the "_d" case load Image/EXShopPanel/TV_abc_d.
                if ( SingletonNoMono<SystemCaller>.Instance.ShowTipHD_Function() == 2 || SingletonNoMono<SystemCaller>.Instance.PublishMentGame() == 0) {
                        if ( SingletonNoMono<SystemCaller>.Instance.EAni_Function() == 1) {
                            // With EAni_Function 1, goods 25, 45 and 46 use the fixed SZF_30 hint
                            // instead of their configured id.
                            if ( ItemID == 25 || ItemID == 45 || ItemID ==46 ) {
                                costHint.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(ShopPanel.SHOP_IMAGE_PATH, Head + "SZF_30_d" )));
                            } else {
                                costHint.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(ShopPanel.SHOP_IMAGE_PATH, Head + howtoGetId) + "_d"));
                                // For goods 47 on ChannelVersion_Function 1 this replaces the hint
                                // set on the line above; only the "_d" branches do this.
                                if (SingletonNoMono<SystemCaller>.Instance.ChannelVersion_Function() == 1 && ItemID == 47) {
                                    costHint.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(ShopPanel.SHOP_IMAGE_PATH, Head + "SZF_0.01_d" )));
                                }
                            }
                        } else {
                            costHint.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(ShopPanel.SHOP_IMAGE_PATH, Head + howtoGetId) + "_d"));
                            if (SingletonNoMono<SystemCaller>.Instance.ChannelVersion_Function() == 1 && ItemID == 47) {
                                costHint.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(ShopPanel.SHOP_IMAGE_PATH, Head + "SZF_0.01_d" )));
                            }
                        }
                } else {
                        if ( SingletonNoMono<SystemCaller>.Instance.EAni_Function() == 1) {
                            if ( ItemID == 25 || ItemID == 45 || ItemID ==46 ) {
                                costHint.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(ShopPanel.SHOP_IMAGE_PATH, Head + "SZF_30_s" )));
                            } else {
                                costHint.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(ShopPanel.SHOP_IMAGE_PATH, Head + howtoGetId) + "_s"));
                            }
                        } else {
                            costHint.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(ShopPanel.SHOP_IMAGE_PATH, Head + howtoGetId) + "_s"));
                        }
                        
                }
                
                // The hint is sized to its sprite, then its visibility follows the shared
                // ShowBuyInfo flag, which overrides the Show call made earlier in this branch.
                costHint.GetComponent<Image>().SetNativeSize();
                costHint.gameObject.SetActive(ShowBuyInfo);
            }
        }
    }

    /// <summary>
    /// Format string for all shop sprites; {0} takes an id from ShopData or a fixed sprite name.
    /// </summary>
    public static string SHOP_IMAGE_PATH = "Image/EXShopPanel/{0}";
    /// <summary>
    /// Selected and unselected tab sprites. This class never assigns them, and SetPages applies
    /// them to every tab.
    /// </summary>
    public Sprite pageOnSprite;
    public Sprite pageNormalSprite;

    UIButton PhysicPage;
    UIButton GoldPage;
    UIButton DiamondPage;
    UIButton GiftPage;
    UIButton WeiXinPage;
    /// <summary>
    /// Tab buttons in a fixed order: SetPages lights index i when (int)onShowPage equals i + 1.
    /// </summary>
    List<UIButton> Pages;

    UIButton LeftBtn;
    UIButton RightBtn;
 
    /// <summary>
    /// Current tab. Its int value is compared with ShopData.type to filter goods and with tab
    /// indexes in SetPages. OnCreate sets it to Gift and SetStateData replaces it.
    /// </summary>
    EnumDataDef.ShopPage onShowPage { get; set; }
    /// <summary>
    /// Goods ids that passed the filters in the last CacheGoodsItems call, in GoodsIDList order.
    /// </summary>
    List<int> onShowGoods;
    /// <summary>
    /// True when the content is wider than the viewport plus one card; on non-TV platforms it gates
    /// both arrows and the per-frame arrow update.
    /// </summary>
    bool needScroll;

    ScrollRect ShopScroll;
    GameObject GoodsSample;
    /// <summary>
    /// Viewport and card widths, read once in OnCreate from the scroll rect and the sample's
    /// LayoutElement.minWidth.
    /// </summary>
    float ScrollWidth;
    float ItemWidth;
    /// <summary>
    /// Cards currently shown. The list is cleared and refilled on every refresh, and remote focus
    /// and GetItemTF search it.
    /// </summary>
    List<GoodsItem> GoodsItemList = new List<GoodsItem>();
    RectTransform Content;
    HorizontalLayoutGroup contenLayout;
    
    /// <summary>
    /// Static, so every card reads the same value. OnShow sets it from ShowTip_Function before the
    /// cards are built.
    /// </summary>
    public static bool ShowBuyInfo;

    UIImage ShopBG;
    UIButton CloseBtn;
    /// <summary>
    /// Goods id being bought. OnBuyGoodsSuceess sets it, and PayCost, ShowPackage and
    /// onPurchaseSuccessed read it, so a later click replaces the id an outstanding order is
    /// checked against.
    /// </summary>
    int ItemID;

    /// <summary>
    /// On the TV platform the first page holds at most this many cards. VMap is the row count of
    /// the remote matrix: row 0 holds the tabs and close button, row 1 the arrows, row 2 the cards.
    /// </summary>
    int SHOWMAXLISTNUM = 4;
    int VMap = 3;

    /// <summary>
    /// Finds the tabs, arrows, close button and scroll parts by hierarchy path and binds their
    /// clicks. OnClickPage later dispatches by the same GameObject names used here.
    /// </summary>
    protected override void OnCreate()
    {
        base.OnCreate();
        needScroll = false;
        onShowGoods = new List<int>();

        Pages = new List<UIButton>();
        PhysicPage = this.GetElement<UIButton>("Board/TopBtn/PhysicPage");
        PhysicPage.OnBindEventClick(OnClickPage);
        GoldPage = this.GetElement<UIButton>("Board/TopBtn/GoldPage");
        GoldPage.OnBindEventClick(OnClickPage);
        DiamondPage = this.GetElement<UIButton>("Board/TopBtn/DiamondPage");
        DiamondPage.OnBindEventClick(OnClickPage);
        GiftPage = this.GetElement<UIButton>("Board/TopBtn/GiftPage");
        GiftPage.OnBindEventClick(OnClickPage);
        WeiXinPage = this.GetElement<UIButton>("Board/TopBtn/WeiXinPage");
        WeiXinPage.OnBindEventClick(OnClickPage);
       
        // Insertion order must follow the ShopPage numbering, because SetPages maps list index i
        // to page value i + 1.
        Pages.Add(PhysicPage);
        Pages.Add(GoldPage);
        Pages.Add(DiamondPage);
        Pages.Add(GiftPage);
        Pages.Add(WeiXinPage);
        LeftBtn = this.GetElement<UIButton>("LeftBtn");
        LeftBtn.OnBindEventClick(ButtonClick);
        RightBtn = this.GetElement<UIButton>("RightBtn");
        RightBtn.OnBindEventClick(ButtonClick);
        CloseBtn = this.GetElement<UIButton>("Board/CloseBtn");
        CloseBtn.OnBindEventClick(OnClickClose);
        ShopScroll = this.transform.Find("Board/ShopScroll").GetComponent<ScrollRect>();
        // Widths are measured here once; later changes to the viewport or sample size are not
        // picked up by the content width or needScroll.
        ScrollWidth = ShopScroll.GetComponent<RectTransform>().rect.width;
        Content = ShopScroll.transform.Find("Content").GetComponent<RectTransform>();
        contenLayout = Content.GetComponent<HorizontalLayoutGroup>();
        // The template that AddElement clones for every card.
        GoodsSample = Content.transform.Find("GoodsItem").gameObject;
        ItemWidth = GoodsSample.GetComponent<LayoutElement>().minWidth;
        // Default tab, used unless SetStateData supplies one.
        onShowPage = EnumDataDef.ShopPage.Gift;
        ShopBG = this.GetElement<UIImage>("Board");
        RemoteFinger = this.GetElement<UIImage>("RemoteFinger");
    }

    /// <summary>
    /// Opens the panel and rebuilds it. ShowBuyInfo is set before RefreshUI because every card
    /// reads it in SetUI. InitRemoteMap runs before RefreshUI so InitGoodsItem can fill row 2 of a
    /// fresh matrix. The watcher and purchase registrations come last and are removed in OnHide.
    /// </summary>
    protected override void OnShow()
    {
        base.OnShow();
        this.transform.Find("Board").GetComponent<PlayTween>().Play(true);
        if ( SingletonNoMono<SystemCaller>.Instance.ShowTip_Function() == 1) {
            ShowBuyInfo = true;
        } else {
            ShowBuyInfo = false;
        }

        if ( SingletonNoMono<SystemCaller>.Instance.WeixinShop_Function() == 1) {
            WeiXinPage.gameObject.SetActive(true);
        } else {
            WeiXinPage.gameObject.SetActive(false);
        }
        SingletonNoMono<SystemCaller>.Instance.OnEvent("showshop", "Shop", "1");
        // Starts the list at its left edge each time the panel opens.
        ShopScroll.horizontalNormalizedPosition = 0;
        PlayerData player = DataCenter.Instance.PlayerData;
        RoleDataHandle noteRole = DataCenter.Instance.RoleDataHandle;
        //特殊处理，若购买了直接解锁英雄，则第二次该英雄礼包不再展示
        if (player.GoodsIDList.Contains(31) && noteRole.CheckRoleUnlock(2101))
        {
            player.GoodsIDList.Remove(31);
        }
        if (player.GoodsIDList.Contains(32) && noteRole.CheckRoleUnlock(1101))
        {
            player.GoodsIDList.Remove(32);
        }
        if (player.GoodsIDList.Contains(33) && noteRole.CheckRoleUnlock(5101))
        {
            player.GoodsIDList.Remove(33);
        }

        // The matrix must exist before RefreshUI, because InitGoodsItem clears and fills its card
        // row.
        InitRemoteMap();
        RefreshUI(0);
        // Any PlayerData change re-runs GameInfoParam, which refreshes the claimed state of goods
        // 49.
        SingletonNoMono<BindingWatcher>.Instance.Watch(BindingDataBase.ClassType.PlayeData, GameInfoParam);
        PurchaseManager.Instance.RegisterNotify(this);
    }

    /// <summary>
    /// Reverses OnShow: it drops the remote registration, purchase notifications and data watch,
    /// then destroys the cards. It shows the panel passed to SetStateData again, if there was one.
    /// </summary>
    protected override void OnHide()
    {
        SetOnUnRemoteRegister();
        PurchaseManager.Instance.UnRegisterNotify(this);
        SingletonNoMono<BindingWatcher>.Instance.UnWatch(BindingDataBase.ClassType.PlayeData, GameInfoParam);
        RemoveDynamicElements();
        if (prePanel != null)
            prePanel.Show();
    }

    /// <summary>
    /// data must box an int-sized value, since it is unboxed to int before the enum cast; a boxed
    /// long or string throws InvalidCastException. box becomes the panel restored in OnHide.
    /// </summary>
    public override void SetStateData(object data, UIBoxBase box = null)
    {
        onShowPage = (EnumDataDef.ShopPage)(int)data;
        prePanel = box;
    }

    /// <summary>
    /// Refill callback of the insufficient-currency tip; it opens the gift tied to the current
    /// ItemID's giftid.
    /// </summary>
    void ShowPackage(GameObject go)
    {
        UIManager.Instance.GiftClick(ConfigDataT<ShopData>.dataMap[ItemID].giftid);
    }

    /// <summary>
    /// For entries whose spill is false, deducts costValue of costItem with MinusProp and returns
    /// its result. PlayerData is written back to DataCenter after the call, whatever MinusProp
    /// returned. Entries with spill set succeed without any deduction.
    /// </summary>
    bool PayCost(int itemID)
    {
        /*0是 免费,可直接领取
        10041是 钻石,以此类推 数量200分为10041-200钻石
        10042是 金币*/

        bool isSucess = false;
        // This local shadows the field, so the method reads only its argument and leaves the field
        // unchanged.
        int ItemID = itemID;

        PlayerData player = DataCenter.Instance.PlayerData;
        if (!ConfigDataT<ShopData>.dataMap[ItemID].spill)
        {
            isSucess = player.MinusProp(ConfigDataT<ShopData>.dataMap[ItemID].costItem, ConfigDataT<ShopData>.dataMap[ItemID].costValue);
            DataCenter.Instance.PlayerData = player;
        }
        else
            isSucess = true;

        return isSucess;
    }

    /// <summary>
    /// Grants every getItem pair to the player with AllAdd, then shows the reward popup. Goods 31,
    /// 32, 33, 45, 47 and 48 are first taken out of GoodsIDList so they are not listed again, and
    /// those branches hide the panel; the grant still runs after the Hide call.
    /// </summary>
    void SendGoods(int itemID)
    {
        Dictionary<int, int> goodContent = ConfigDataT<ShopData>.dataMap[itemID].getItem;
        PlayerData pd = DataCenter.Instance.PlayerData;

        if (itemID == 47)  //试炼之力领取
        {
            // The removal happens only if the id is still listed, but Hide runs either way.
            if (pd.GoodsIDList.Contains(itemID))
            {
                pd.GoodsIDList.Remove(itemID);
            }
            Hide();
        }
        else if (itemID == 48) //魔女的诅咒领取
        {
            if (pd.GoodsIDList.Contains(itemID))
            {
                pd.GoodsIDList.Remove(itemID);
            }
            Hide();
        }
        else if (itemID == 45)
        {
            if (pd.GoodsIDList.Contains(itemID))
            {
                // Goods 45 also removes 32 and 33. List.Remove just returns false for an id that
                // is absent, so they need not be present.
                pd.GoodsIDList.Remove(itemID);
                pd.GoodsIDList.Remove(32);
                pd.GoodsIDList.Remove(33);
            }
            Hide();
        }
        else if (itemID == 31) //光耀女神
        {
            if (pd.GoodsIDList.Contains(itemID))
            {
                pd.GoodsIDList.Remove(itemID);
            }
            Hide();
        }
        else if (itemID == 32) //逐日勇士
        {
            if (pd.GoodsIDList.Contains(itemID))
            {
                pd.GoodsIDList.Remove(itemID);
            }
            Hide();
        }
        else if (itemID == 33) //真理法师
        {
            if (pd.GoodsIDList.Contains(itemID))
            {
                pd.GoodsIDList.Remove(itemID);
            }
            Hide();
        }


        // Each pair adds its value of the prop named by its key; for example a pair K:100 adds 100
        // of prop K.
        foreach (KeyValuePair<int, int> kv in goodContent)
        {
            pd.AllAdd(kv.Key, kv.Value);
        }
            
        // The popup gets the same dictionary, the folder its icons load from, and the title key
        // "TitleBuy".
        ShowGetPropPanel gsp = new ShowGetPropPanel();
        gsp.Init(goodContent, "Image/CommonIcon/", "TitleBuy");
    }

    /// <summary>
    /// Runs with ItemID already set. When PayCost succeeds, the listed ids only place a
    /// PurchaseManager order and their goods arrive later through onPurchaseSuccessed. Goods 49
    /// runs a monthly claim, and every other id is granted at once through SendGoods. When PayCost
    /// fails, a tip names the cost prop from PropData, and it offers a refill only when
    /// PublishMentGame is 1.
    /// </summary>
    void OnBuyGoodsClick_Func()
    {
        if (PayCost(ItemID))
        {
            // Each case maps a shop id to an order type, and onPurchaseSuccessed must list the
            // same pairs. Example: shop 21 orders type 4, and only a success of type 4 while
            // ItemID is still 21 grants it.
            switch (ItemID)
            {
                case 21: //月卡购买
                    PurchaseManager.Instance.OrderItem(4);
                    break;
                case 22:
                    PurchaseManager.Instance.OrderItem(5);
                    break;
                case 23:
                    PurchaseManager.Instance.OrderItem(6);
                    break;
                case 24:
                    PurchaseManager.Instance.OrderItem(7);
                    break;
                case 25:
                    PurchaseManager.Instance.OrderItem(8);
                    break;
                case 31:
                    PurchaseManager.Instance.OrderItem(14);
                    break;
                case 41:
                    PurchaseManager.Instance.OrderItem(3);
                    break;
                case 42:
                    PurchaseManager.Instance.OrderItem(12);
                    break;
                case 43:
                    PurchaseManager.Instance.OrderItem(13);
                    break;
                case 44:
                    PurchaseManager.Instance.OrderItem(9);
                    break;
                case 45:
                    PurchaseManager.Instance.OrderItem(10);
                    break;
                case 46:
                    PurchaseManager.Instance.OrderItem(11);
                    break;
                case 50: //实名认证
                    PurchaseManager.Instance.OrderItem(2);
                    break;
                case 47: //试炼之力
                    PurchaseManager.Instance.OrderItem(15);
                    break;
                case 48: //魔女的诅咒
                    PurchaseManager.Instance.OrderItem(16);
                    break;
                case 49: //华为签到
                    PlayerData pd = DataCenter.Instance.PlayerData;
                    // One claim per calendar month: the claim is allowed when the month or the
                    // year difference is positive. Example: the last claim was in month 12 and now
                    // is month 1 of the next year, giving intervalMonth -11 and yearInterval 1, so
                    // it is allowed. A claim earlier this month gives 0 and 0, so the tip shows
                    // instead.
                    int yearInterval = DateTime.Now.Year - pd.WOPackTime.Year;
                    int intervalMonth = DateTime.Now.Month - pd.WOPackTime.Month;

                    if (intervalMonth > 0 || yearInterval > 0)
                    {
                        //判断有没有预领取
                        if (pd.SpecialPacks[17] == 1)
                        {
                            // With the pre-claim flag set, GiftPanel 330 opens. The flag is
                            // cleared and both times are stamped only inside the callback passed
                            // to Setdata.
                            GiftPanel giftPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<GiftPanel>();
                            if (giftPanel != null)
                            {
                                giftPanel.Setdata(330, (bool flag)=> {
                                    pd.SpecialPacks[17] = 0;
                                    pd.WOPackTime = DateTime.Now;
                                    pd.WOSilentTime = DateTime.Now;
                                    DataCenter.Instance.PlayerData = pd;
                                });
                                giftPanel.Show();
                            }
                        }
                        else {
                            // Without the flag the claim is handed to GiftClickSingle with no
                            // callback, and this method stamps no time itself.
                            UIManager.Instance.GiftClickSingle(230, null);
                        }
                       
                        
                    }
                    else
                    {
                        UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "这个月已领取过了,下个月再来吧!");
                        return;
                    }
                    break;
                default: //免费或者钻石,金币购买
                    SendGoods(ItemID);
                    break;
            }
        }
        else
        {
            // A falsy PayCost uses ItemID's costItem to find the PropData name shown in the tip,
            // so that cost prop must exist in PropData.
            if (SingletonNoMono<SystemCaller>.Instance.PublishMentGame() == 1) {
                UIManager.Instance.ShowTip(ShowPackage, null, EnumDataDef.TipType.BuyCancel, string.Format("您的{0}不足，是否补充?", ConfigDataT<PropData>.dataMap[ConfigDataT<ShopData>.dataMap[ItemID].costItem].name));
            } else {
                UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, string.Format("您的{0}不足!", ConfigDataT<PropData>.dataMap[ConfigDataT<ShopData>.dataMap[ItemID].costItem].name));
            }        
        }
    }

    //以下是充值响应的库方法
    public void onPurchaseSuccessed(int type)
    {
        if ((type == 4 && ItemID == 21) 
        || (type == 5 && ItemID == 22)
        || (type == 6 && ItemID == 23)
        || (type == 7 && ItemID == 24)
        || (type == 8 && ItemID == 25)
        || (type == 14 && ItemID == 31)
        || (type == 3 && ItemID == 41)
        || (type == 12 && ItemID == 42)
        || (type == 13 && ItemID == 43)
        || (type == 9 && ItemID == 44)
        || (type == 10 && ItemID == 45)
        || (type == 11 && ItemID == 46)
        || (type == 15 && ItemID == 47)
        || (type == 16 && ItemID == 48)
        || (type == 2 && ItemID == 50))
        {
            Logger.Log("Successed SendGoods");
            SingletonNoMono<SystemCaller>.Instance.PackageBuy_Click();
            SendGoods(ItemID);
        }
    }

    public void onPurchaseFailed()
    {
    }

    /// <summary>
    /// Rebuilds tabs, cards and arrows. LR 0 shows the first page and LR 1 the remainder on the TV
    /// platform; elsewhere both values show every card. SetLeftRightBtn runs last because it reads
    /// the needScroll value that the card build computes.
    /// </summary>
    void RefreshUI(int LR = 0)
    {
        SetPages();
        CacheGoodsItems(LR);
        SetLeftRightBtn();
    }

    /// <summary>
    /// Gives each tab the selected or normal sprite and resizes it to that sprite. Example:
    /// PhysicPage at index 0 is lit when (int)onShowPage is 1.
    /// </summary>
    void SetPages()
    {
        for (int i = 0; i < Pages.Count; i++)
        {
            if (i + 1 == (int)onShowPage)
            {
                Pages[i].SetSprit(pageOnSprite);
            }
            else
            {
                Pages[i].SetSprit(pageNormalSprite);
            }
            Pages[i].image.SetNativeSize();
        }
    }

    /// <summary>
    /// While the list moves under drag or inertia, the arrows are updated every frame so they
    /// appear and disappear at the ends.
    /// </summary>
    void LateUpdate()
    {
        if (ShopScroll.velocity.x != 0 && needScroll)
            SetLeftRightBtn();
    }

    /// <summary>
    /// On the TV platform SetRightBtnState and SetLeftBtnState own the arrows, so this returns
    /// early. Elsewhere horizontalNormalizedPosition runs from 0 at the left edge to 1 at the
    /// right: the left arrow shows above 0 and the right arrow below 1, and both stay hidden when
    /// needScroll is false.
    /// </summary>
    void SetLeftRightBtn()
    {
        if ( SingletonNoMono<SystemCaller>.Instance.GamePlatform() == (int)E_PLATFORM.TV) {
            return;
        }

        float x = ShopScroll.horizontalNormalizedPosition;
        LeftBtn.gameObject.SetActive(x > 0 && needScroll);
        RightBtn.gameObject.SetActive(x < 1 && needScroll);
    }

    /// <summary>
    /// Filters GoodsIDList into onShowGoods in list order and builds the cards. Only the first of
    /// 45, 31, 32 and 33 found in the else-if chain is checked for an unlocked role on each call;
    /// OnShow checks 31 to 33 on its own.
    /// </summary>
    void CacheGoodsItems(int LR = 0)
    {
        PlayerData pd = DataCenter.Instance.PlayerData;
        onShowGoods.Clear();
        //特殊处理，若购买了直接解锁英雄，则第二次该英雄礼包不再展示
        if (pd.GoodsIDList.Contains(45))
        {
            if (DataCenter.Instance.RoleDataHandle.CheckRoleUnlock(1101) || DataCenter.Instance.RoleDataHandle.CheckRoleUnlock(5101))
            {
                pd.GoodsIDList.Remove(45);
            }
        }
        else if (pd.GoodsIDList.Contains(31))
        {
            if (DataCenter.Instance.RoleDataHandle.CheckRoleUnlock(2101))
            {
                pd.GoodsIDList.Remove(31);
            }
        }
        else if (pd.GoodsIDList.Contains(32))
        {
            if (DataCenter.Instance.RoleDataHandle.CheckRoleUnlock(1101))
            {
                pd.GoodsIDList.Remove(32);
            }
        }
        else if (pd.GoodsIDList.Contains(33))
        {
            if (DataCenter.Instance.RoleDataHandle.CheckRoleUnlock(5101))
            {
                pd.GoodsIDList.Remove(33);
            }
        }

        for (int i = 0; i < pd.GoodsIDList.Count; i++)
        {
            int itemId = pd.GoodsIDList[i];
            // Every listed id must exist in ShopData. Goods appear only on the tab whose int value
            // equals their type.
            if (ConfigDataT<ShopData>.dataMap[itemId].type != (int)onShowPage)
                continue;

            //特殊处理，下线试练礼包
            if ( SingletonNoMono<SystemCaller>.Instance.NewHand_Function() == 0 && itemId == 47) {
                continue;
            }

            //特殊处理，下线惩罚女神礼包
            if ( SingletonNoMono<SystemCaller>.Instance.LimitGift_Function() == 0 && itemId == 48) {
                continue;
            }

            

            //特殊处理,是否上线华为签到
            if (SingletonNoMono<SystemCaller>.Instance.OSneeds_Function() != 3 && itemId == 49) {
                continue;
            }

            onShowGoods.Add(itemId);
        }
        InitGoodsItem(onShowGoods, LR);
    }

    /// <summary>
    /// Destroys the old cards and creates one card per chosen id. On the TV platform with six ids,
    /// LR 0 takes ids 0 to 3 and LR 1 skips those four and takes ids 4 and 5. On other platforms
    /// both branches take every id, because the counting applies only on the TV platform.
    /// </summary>
    void InitGoodsItem(List<int> idList, int LR = 0)
    {
        // The old cards are destroyed before the list is cleared, so none stay in the hierarchy
        // when the new ones are added.
        RemoveDynamicElements();
        GoodsItemList.Clear();
        StringBuilder sb = new StringBuilder();

        //每页展示礼包个数(现为展示4个)
        int count = 0;
        List<int> lists = new List<int>();
        for (int i = 0; i < idList.Count; i++)
        {
            if (LR == 0)
            {
                if (count >= SHOWMAXLISTNUM && SingletonNoMono<SystemCaller>.Instance.GamePlatform() == (int)E_PLATFORM.TV) {
                    break;
                }
                lists.Add(idList[i]);
                count++;
            }
            else if (LR == 1)
            {
                if (count < SHOWMAXLISTNUM && SingletonNoMono<SystemCaller>.Instance.GamePlatform() == (int)E_PLATFORM.TV)
                {
                    count++;
                }
                else
                {
                    lists.Add(idList[i]);
                }
            }
        }

        for (int i = 0; i < lists.Count; i++)
        {
            sb.Length = 0;
            sb.AppendFormat("GoodsItem{0}", lists[i]);
            
            // The card name GoodsItem{id} is what RemoteMatrixAction and RemotePosition switch on
            // and what GameInfoParam finds by path, so it must keep this form.
            GoodsItem gi = this.AddElement<GoodsItem>(GoodsSample, sb.ToString());
            gi.SetUI(lists[i]);
            // The delegate is set after SetUI and before Show, so the card can call back to the
            // panel before it is shown.
            gi.OnGoodBuySucess = OnBuyGoodsSuceess;
            gi.Show();
            GoodsItemList.Add(gi);
        }

        // Runs after the cards exist, because it looks up card 49 by path.
        GameInfoParam();
       
        // Width is padding plus the cards plus the gaps between them. Example: padding 20 and 20,
        // three cards of 300 and spacing 10 give 40 + 900 + 20 = 960. With no cards the result is
        // the padding minus one spacing. The height is fixed at 475.
        float contentWidth = contenLayout.padding.left + contenLayout.padding.right + lists.Count * ItemWidth + (lists.Count - 1) * contenLayout.spacing;
        Content.sizeDelta = new Vector2(contentWidth, 475);

        // Scrolling is needed only when the content is wider than the viewport plus one card
        // width. Example: a width of 960 against a viewport of 1000 and cards of 300 is not more
        // than 1300, so needScroll is false.
        needScroll = Content.rect.width > ScrollWidth + ItemWidth;

        // Row 2 of the remote matrix is rebuilt to hold exactly the cards now shown.
        ClearRemoteMatrixUIElement(2);
        foreach (GoodsItem item in GoodsItemList)
        {
            AddRemoteMatrixUIElement(2, item.gameObject, false);
        }

        // On the TV platform, more than four ids enable only the arrow toward the other page; four
        // or fewer grey both.
        if ( SingletonNoMono<SystemCaller>.Instance.GamePlatform() == (int)E_PLATFORM.TV) {
            if (idList.Count > SHOWMAXLISTNUM) {
                if (LR == 0) {
                    SetRightBtnState(true);
                    SetLeftBtnState(false);
                } else if (LR == 1) {
                    SetRightBtnState(false);
                    SetLeftBtnState(true);
                }
            } else {
                SetRightBtnState(false);
                SetLeftBtnState(false);
            }
        }
    }

    /// <summary>
    /// Disabling the button component and greying it go together; RemoteMatrixAction checks
    /// enabled, so a greyed arrow does not page.
    /// </summary>
    void SetRightBtnState(bool flag) {
        if (flag) {
            RightBtn.image.color = new Color(1,1,1,1);
            RightBtn.enabled = true;
        } else {
            RightBtn.image.color = Color.gray;
            RightBtn.enabled = false;
        }
    }

    void SetLeftBtnState(bool flag) {
        if (flag) {
            LeftBtn.image.color = new Color(1,1,1,1);
            LeftBtn.enabled = true;
        } else {
            LeftBtn.image.color = Color.gray;
            LeftBtn.enabled = false;
        }
    }

    /// <summary>
    /// Shared entry for card clicks and the remote select key. ItemID is set first because
    /// OnBuyGoodsClick_Func and a later purchase callback both read it.
    /// </summary>
    void OnBuyGoodsSuceess(int itemID)
    {
        ItemID = itemID;
        OnBuyGoodsClick_Func();
    }

    /// <summary>
    /// Arrow clicks page the list only off the MOBILE platform, where the left arrow shows page 0
    /// and the right arrow page 1. The clicked object is matched by name.
    /// </summary>
    void ButtonClick(GameObject go)
    {
        if ( SingletonNoMono<SystemCaller>.Instance.GamePlatform() == (int)E_PLATFORM.MOBILE) {
            return;
        }
        if (go.name.Equals(LeftBtn.name))
        {
            RefreshUI(0);

        }
        else if (go.name.Equals(RightBtn.name))
        {
           RefreshUI(1);
        }
    }

    /// <summary>
    /// Dispatches by the clicked GameObject's name, so these strings must match the tab names found
    /// in OnCreate; unknown names do nothing.
    /// </summary>
    void OnClickPage(GameObject go)
    {
        switch (go.name)
        {
            case "PhysicPage":
                PhysicPage_Func();
                break;
            case "GoldPage":
                GoldPage_Func();
                break;
            case "DiamondPage":
                DiamondPage_Func();
                break;
            case "GiftPage":
                GiftPage_Func();
                break;
            case "WeiXinPage":
                WeiXinPage_Func();
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Selecting the tab that is already shown does nothing. Switching tabs calls RefreshUI with
    /// its default LR of 0, so a new tab always opens on its first page; the four tab handlers
    /// below follow the same pattern.
    /// </summary>
    void WeiXinPage_Func()
    {
        bool changed = false;
        if (onShowPage != EnumDataDef.ShopPage.WeiXin)
        {
            onShowPage = EnumDataDef.ShopPage.WeiXin;
            changed = true;
        }
        if (changed)
            RefreshUI();
    }

    void GiftPage_Func() {
        bool changed = false;
        if (onShowPage != EnumDataDef.ShopPage.Gift)
        {
            onShowPage = EnumDataDef.ShopPage.Gift;
            changed = true;
        }
        if (changed)
            RefreshUI();
    }

    void DiamondPage_Func() {
        bool changed = false;
        if (onShowPage != EnumDataDef.ShopPage.Diamond)
        {
            onShowPage = EnumDataDef.ShopPage.Diamond;
            changed = true;
        }
        if (changed)
            RefreshUI();
    }

    void GoldPage_Func() {
        bool changed = false;
        if (onShowPage != EnumDataDef.ShopPage.Gold)
        {
            onShowPage = EnumDataDef.ShopPage.Gold;
            changed = true;
        }
        if (changed)
            RefreshUI();
    }

    void PhysicPage_Func() {
        bool changed = false;
        if (onShowPage != EnumDataDef.ShopPage.Physic)
        {
            onShowPage = EnumDataDef.ShopPage.Physic;
            changed = true;
        }
        if (changed)
            RefreshUI();
    }

    /// <summary>
    /// Plays the close sound at the player's UI camera, then hides the panel, which runs OnHide.
    /// </summary>
    void OnClickClose(GameObject go)
    {
        AudioManager.Instance.PlayAudio("UI_common_close", DataCenter.Instance.PlayerData.UICameraTrans);
        Hide();
    }

    /// <summary>
    /// Overload with the signature the data watcher calls; the argument is ignored.
    /// </summary>
    public void GameInfoParam(object param)
    {
        GameInfoParam();
    }

    /// <summary>
    /// When OSneeds_Function is 3 and the monthly claim for goods 49 has already been made, card 49
    /// shows the ShopHadImg label. This is the reverse of the check in OnBuyGoodsClick_Func: a
    /// claim earlier this month gives differences of 0 and 0, so the label switches.
    /// </summary>
    public void GameInfoParam() 
    {
        //特殊处理，刷新数据，正确显示已领取
        if (SingletonNoMono<SystemCaller>.Instance.OSneeds_Function() == 3)
        { 
            int yearInterval = DateTime.Now.Year - DataCenter.Instance.PlayerData.WOPackTime.Year;
            int intervalMonth = DateTime.Now.Month - DataCenter.Instance.PlayerData.WOPackTime.Month;
            
            if (intervalMonth <= 0 && yearInterval <= 0)
            {
                UIImage buyImg = GetElement<UIImage>("Board/ShopScroll/Content/GoodsItem49/CostBtn/BuyImg");
                buyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/EXShopPanel/ShopHadImg"));
            }
        }
    }

    /// <summary>
    /// Builds the remote matrix: row 0 holds the five tabs and the close button, row 1 the two
    /// arrows, and InitGoodsItem fills row 2 with cards. Focus starts in row 0 on the current tab's
    /// column, and the finger moves there.
    /// </summary>
    protected override void InitRemoteMap()
    {
        base.InitRemoteMap();
        
        OnCreateRemoteNewVMap(VMap);
        AddRemoteMatrixUIElement(0, PhysicPage.gameObject);
        AddRemoteMatrixUIElement(0, GoldPage.gameObject);
        AddRemoteMatrixUIElement(0, DiamondPage.gameObject);
        AddRemoteMatrixUIElement(0, GiftPage.gameObject);
        AddRemoteMatrixUIElement(0, WeiXinPage.gameObject);
        AddRemoteMatrixUIElement(0, CloseBtn.gameObject);
        AddRemoteMatrixUIElement(1, LeftBtn.gameObject);
        AddRemoteMatrixUIElement(1, RightBtn.gameObject);

        // The column follows the tab order in row 0, Physic at 0 through WeiXin at 4. An unlisted
        // page leaves CurRemoteH unchanged.
        switch (onShowPage)
        {
            case EnumDataDef.ShopPage.Physic:
            {
                CurRemoteH = 0;
                break;
            }
            case EnumDataDef.ShopPage.Gold:
            {
                CurRemoteH = 1;
                break;
            }
            case EnumDataDef.ShopPage.Diamond:
            {
                CurRemoteH = 2;
                break;
            }
            case EnumDataDef.ShopPage.Gift:
            {
                CurRemoteH = 3;
                break;
            }
            case EnumDataDef.ShopPage.WeiXin:
            {
                CurRemoteH = 4;
                break;
            }
            default:
            {
                break;
            }
        }

        CurRemoteV = 0;

        OnSetFingerTranform(RemotePosition());
    }

    protected override void OnUpdateUpArrow()
    {
        base.OnUpdateUpArrow();
        OnDownArrowMatrixControl();
    }

    protected override void OnUpdateDownArrow()
    {
        base.OnUpdateDownArrow();
        OnUpArrowMatrixControl();
    }

    protected override void OnUpdateLeftArrow()
    {
        base.OnUpdateLeftArrow();
        OnLeftArrowMatrixControl();
    }

    protected override void OnUpdateRightArrow()
    {
        base.OnUpdateRightArrow();
        OnRightArrowMatrixControl();
    }

    /// <summary>
    /// The back key acts like pressing the close button.
    /// </summary>
    protected override void OnUpdateBackArrow()
    {
        base.OnUpdateBackArrow();
        OnClickClose(CloseBtn.gameObject);
    }

    /// <summary>
    /// The select key activates whatever element the remote cursor is on.
    /// </summary>
    protected override void OnUpdateSureArrow()
    {
        base.OnUpdateSureArrow();
        RemoteMatrixAction();
    }

    /// <summary>
    /// Activates the element under the remote cursor, found by name in the matrix. Tabs and close
    /// act like their clicks and cards buy through OnBuyGoodsSuceess with the id from their name.
    /// The arrows page only while enabled, and any name not listed does nothing.
    /// </summary>
    void RemoteMatrixAction()
    {
        string name = RemoteMatrixDic[RemoteMatrixValue(CurRemoteV, CurRemoteH)];
        switch (name)
        {
            case "PhysicPage":
                {
                    PhysicPage_Func();
                    break;
                }
            case "GoldPage":
                {
                    GoldPage_Func();
                    break;
                }
            case "DiamondPage":
                {
                    DiamondPage_Func();
                    break;
                }
            case "GiftPage":
                {
                    GiftPage_Func();
                    break;
                }
            case "WeiXinPage":
                {
                    WeiXinPage_Func();
                    break;
                }
            case "CloseBtn":
                {
                    OnClickClose(CloseBtn.gameObject);
                    break;
                }
            case "GoodsItem11":
                {
                    OnBuyGoodsSuceess(11);
                    break;
                }
            case "GoodsItem12":
                {
                    OnBuyGoodsSuceess(12);
                    break;
                }
            case "GoodsItem13":
                {
                    OnBuyGoodsSuceess(13);
                    break;
                }
            case "GoodsItem14":
                {
                    OnBuyGoodsSuceess(14);
                    break;
                }
            case "GoodsItem21":
                {
                    OnBuyGoodsSuceess(21);
                    break;
                }
            case "GoodsItem22":
                {
                    OnBuyGoodsSuceess(22);
                    break;
                }
            case "GoodsItem23":
                {
                    OnBuyGoodsSuceess(23);
                    break;
                }
            case "GoodsItem24":
                {
                    OnBuyGoodsSuceess(24);
                    break;
                }
            case "GoodsItem25":
                {
                    OnBuyGoodsSuceess(25);
                    break;
                }
            case "GoodsItem31":
                {
                    OnBuyGoodsSuceess(31);
                    break;
                }
            case "GoodsItem32":
                {
                    OnBuyGoodsSuceess(32);
                    break;
                }
            case "GoodsItem33":
                {
                    OnBuyGoodsSuceess(33);
                    break;
                }
            case "GoodsItem41":
                {
                    OnBuyGoodsSuceess(41);
                    break;
                }
            case "GoodsItem42":
                {
                    OnBuyGoodsSuceess(42);
                    break;
                }
            case "GoodsItem43":
                {
                    OnBuyGoodsSuceess(43);
                    break;
                }
            case "GoodsItem44":
                {
                    OnBuyGoodsSuceess(44);
                    break;
                }
            case "GoodsItem45":
                {
                    OnBuyGoodsSuceess(45);
                    break;
                }
            case "GoodsItem46":
                {
                    OnBuyGoodsSuceess(46);
                    break;
                }
            case "GoodsItem47":
                {
                    OnBuyGoodsSuceess(47);
                    break;
                }
            case "GoodsItem48":
                {
                    OnBuyGoodsSuceess(48);
                    break;
                }
            case "GoodsItem50":
            {
                OnBuyGoodsSuceess(50);
                break;
            }
            case "RightBtn":
            {
                if (RightBtn.enabled) {
                    RefreshUI(1);
                }
                break;
            }
            case "LeftBtn":
            {
                if (LeftBtn.enabled) {
                    RefreshUI(0);
                }
                break;
            }
            default:
            {
                break;
            }
        }
    }

    /// <summary>
    /// Returns where the focus finger should sit for the element under the cursor, using a helper
    /// that fits how deep each element is nested: tabs, close button, cards and arrows each use
    /// their own helper. The focused card must be in GoodsItemList, because the lookup result is
    /// dereferenced. Names not listed give Vector3.zero.
    /// </summary>
    protected override Vector3 RemotePosition()
    {
        Vector3 fingerPos = Vector3.zero;
        string name = RemoteMatrixDic[RemoteMatrixValue(CurRemoteV, CurRemoteH)];
        switch (name)
        {
            case "PhysicPage":
                {
                    fingerPos = RemotePoint_TfParentSec(PhysicPage.transform);
                    break;
                }
            case "GoldPage":
                {
                    fingerPos = RemotePoint_TfParentSec(GoldPage.transform);
                    break;
                }
            case "DiamondPage":
                {
                    fingerPos = RemotePoint_TfParentSec(DiamondPage.transform);
                    break;
                }
            case "GiftPage":
                {
                    fingerPos = RemotePoint_TfParentSec(GiftPage.transform);
                    break;
                }
            case "WeiXinPage":
                {
                    fingerPos = RemotePoint_TfParentSec(WeiXinPage.transform);
                    break;
                }
            case "CloseBtn":
                {
                    fingerPos = RemotePoint_TfParent(CloseBtn.transform);
                    break;
                }
            case "GoodsItem11":
                {
                    GoodsItem item = GetItemTF(GoodsItemList, 11);
                    fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                    break;
                }
            case "GoodsItem12":
                {
                    GoodsItem item = GetItemTF(GoodsItemList, 12);
                    fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                    break;
                }
            case "GoodsItem13":
                {
                    GoodsItem item = GetItemTF(GoodsItemList, 13);
                    fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                    break;
                }
            case "GoodsItem14":
                {
                    GoodsItem item = GetItemTF(GoodsItemList, 14);
                    fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                    break;
                }
            case "GoodsItem21":
                {
                    GoodsItem item = GetItemTF(GoodsItemList, 21);
                    fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                    break;
                }
            case "GoodsItem22":
                {
                    GoodsItem item = GetItemTF(GoodsItemList, 22);
                    fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                    break;
                }
            case "GoodsItem23":
                {
                    GoodsItem item = GetItemTF(GoodsItemList, 23);
                    fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                    break;
                }
            case "GoodsItem24":
                {
                    GoodsItem item = GetItemTF(GoodsItemList, 24);
                    fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                    break;
                }
            case "GoodsItem25":
                {
                    GoodsItem item = GetItemTF(GoodsItemList, 25);
                    fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                    break;
                }
            case "GoodsItem31":
                {
                    GoodsItem item = GetItemTF(GoodsItemList, 31);
                    fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                    break;
                }
            case "GoodsItem32":
                {
                    GoodsItem item = GetItemTF(GoodsItemList, 32);
                    fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                    break;
                }
            case "GoodsItem33":
                {
                    GoodsItem item = GetItemTF(GoodsItemList, 33);
                    fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                    break;
                }
            case "GoodsItem41":
                {
                    GoodsItem item = GetItemTF(GoodsItemList, 41);
                    fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                    break;
                }
            case "GoodsItem42":
                {
                    GoodsItem item = GetItemTF(GoodsItemList, 42);
                    fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                    break;
                }
            case "GoodsItem43":
                {
                    GoodsItem item = GetItemTF(GoodsItemList, 43);
                    fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                    break;
                }
            case "GoodsItem44":
                {
                    GoodsItem item = GetItemTF(GoodsItemList, 44);
                    fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                    break;
                }
            case "GoodsItem45":
                {
                    GoodsItem item = GetItemTF(GoodsItemList, 45);
                    fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                    break;
                }
            case "GoodsItem46":
                {
                    GoodsItem item = GetItemTF(GoodsItemList, 46);
                    fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                    break;
                }
            case "GoodsItem47":
                {
                    GoodsItem item = GetItemTF(GoodsItemList, 47);
                    fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                    break;
                }
            case "GoodsItem48":
                {
                    GoodsItem item = GetItemTF(GoodsItemList, 48);
                    fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                    break;
                }
            case "GoodsItem50":
            {
                GoodsItem item = GetItemTF(GoodsItemList, 50);
                fingerPos = RemotePoint_TfParentThi(item.gameObject.transform);
                break;
            }
            case "RightBtn":
            {
                fingerPos = RemotePoint_Tf(RightBtn.transform);
                break;
            }
            case "LeftBtn":
            {
                fingerPos = RemotePoint_Tf(LeftBtn.transform);
                break;
            }
            default:
            {
                break;
            }
        }
        return fingerPos;
    }

    /// <summary>
    /// Linear search of the shown cards by ItemID; it returns the first match, or null when no
    /// shown card has that id.
    /// </summary>
    GoodsItem GetItemTF(List<GoodsItem> gitem, int itemId)
    {
        foreach (GoodsItem item in gitem)
        {
            if (item.ItemID == itemId)
            {
                return item;
            }
        }
        return null;
    }
}
