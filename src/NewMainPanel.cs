/*
 * The main menu binds one shared click handler to each named button under Content, then on every
 * show opens CommonPanel, starts the scrolling text and rebuilds the remote map with one row per
 * button. A mouse click and the remote's OK both go through ButtonClick, which plays the click
 * sound and picks the page by the clicked GameObject's name. The endless and pass pages hide the
 * menu first; the other pages open over it. Pages come from the current game state and are shown
 * only when one is returned.
 */
using UnityEngine;

/// <summary>
/// 主菜单: a column of buttons that the remote walks, one for each page that the menu opens, with
/// the scrolling announcement below. A dialog opens over the menu, which stays shown.
/// </summary>
public class NewMainPanel : UIBoxBase
{
    /// <summary>
    /// The order here is the remote map's row order, so row v holds Buttons[v]. Each name must be a
    /// child of Content, because it is looked up by that path and matched again in ButtonClick.
    /// </summary>
    private static readonly string[] Buttons =
    {
        "EndlessBtn", "PassBtn", "ShopBtn", "DailyBtn", "ExchangeBtn", "ContactBtn", "TouShuBtn", "SettingBtn",
    };

    // The gift code reward that the exchange page shows, and the prize that the contact page claims.
    private const int EXCHANGE_GIFT_ID = PlayerData.GOLD_ID;
    /// <summary>
    /// Passed with the gold id and this menu into ExchangeGiftData.
    /// </summary>
    private const int EXCHANGE_GIFT_COUNT = 500;
    private const int CONTACT_PRIZE_ID = 11031;

    /// <summary>
    /// Fetched once in OnCreate and started again on every show.
    /// </summary>
    private ScollText mScollText;

    protected override void OnCreate()
    {
        base.OnCreate();
        foreach (string button in Buttons)
        {
            // Every button shares one handler, so adding a button needs both an entry in Buttons
            // and a case in ButtonClick.
            GetElement<UIButton>("Content/" + button).OnBindEventClick(ButtonClick);
        }
        mScollText = GetElement<ScollText>("ScollText");
        RemoteFinger = GetElement<UIImage>("Content/RemoteFinger");
    }

    protected override void OnShow()
    {
        base.OnShow();
        // CommonPanel is requested on every show, before the remote map is rebuilt.
        OpenPage<CommonPanel>();
        mScollText.Show();
        InitRemoteMap();
    }

    private void ButtonClick(GameObject go)
    {
        // The click sound plays at the UI camera's transform, which the UI stores in PlayerData.
        AudioManager.Instance.PlayAudio("UI_common_button", DataCenter.Instance.PlayerData.UICameraTrans);
        switch (go.name)
        {
            case "EndlessBtn":
                // Only this case and PassBtn hide the menu; the other pages open with the menu
                // still shown.
                Hide();
                OpenPage<EndlessPanel>();
                break;
            case "PassBtn":
                Hide();
                // A result of 1 opens the rush mode page, and any other value opens the pass list.
                if (SingletonNoMono<SystemCaller>.Instance.PublishMentGame() == 1)
                {
                    OpenPage<RushModPanel>();
                }
                else
                {
                    OpenPage<PassSelectPanel>();
                }
                break;
            case "ShopBtn":
                // The shop page enum is cast to int and handed over as the page data.
                OpenPage<ShopPanel>((int)EnumDataDef.ShopPage.Physic);
                break;
            case "DailyBtn":
                OpenPage<DailyPanel>();
                break;
            case "ExchangeBtn":
                OpenPage<ExchangeGiftPanel>(new ExchangeGiftData(EXCHANGE_GIFT_ID, EXCHANGE_GIFT_COUNT, this));
                break;
            case "ContactBtn":
                OpenContact();
                break;
            case "TouShuBtn":
                OpenPage<TouShuPanel>();
                break;
            case "SettingBtn":
                OpenPage<SettingPanel>();
                break;
        }
    }

    /// <summary>
    /// The contact page for the prize of the golden egg activity.
    /// </summary>
    private void OpenContact()
    {
        // This path is kept apart from OpenPage because the prize id must be set through Setdata
        // before Show.
        ContactPanel page = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<ContactPanel>(null, this);
        if (page != null)
        {
            page.Setdata(CONTACT_PRIZE_ID);
            page.Show();
        }
    }

    private void OpenPage<T>(object data = null) where T : UIBoxBase
    {
        // A null page, when the state cannot create it, is silently skipped.
        T page = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<T>(data, this);
        if (page != null)
        {
            page.Show();
        }
    }

    protected override void InitRemoteMap()
    {
        base.InitRemoteMap();
        // One vertical slot per button, filled in the loop below in Buttons order.
        OnCreateRemoteNewVMap(Buttons.Length);
        for (int v = 0; v < Buttons.Length; v++)
        {
            AddRemoteMatrixUIElement(v, transform.Find("Content/" + Buttons[v]).gameObject);
        }
        // The finger is placed only after every row is added, so RemotePosition can resolve the
        // current button.
        OnSetFingerHV();
        OnSetFingerTranform(RemotePosition());
    }

    protected override void OnUpdateUpArrow()
    {
        base.OnUpdateUpArrow();
        // The up arrow steps with the matrix's down control, and the down arrow steps with its up
        // control.
        OnDownArrowMatrixControl();
    }

    protected override void OnUpdateDownArrow()
    {
        base.OnUpdateDownArrow();
        OnUpArrowMatrixControl();
    }

    protected override void OnUpdateSureArrow()
    {
        base.OnUpdateSureArrow();
        // OK behaves exactly like a click on the current button, sound included.
        ButtonClick(CurrentButton().gameObject);
    }

    protected override Vector3 RemotePosition()
    {
        return RemotePoint_Tf(CurrentButton());
    }

    private Transform CurrentButton()
    {
        // RemoteMatrixValue turns the current row and column into a key. The entry stored for that
        // key is joined to "Content/" to find the button.
        return transform.Find("Content/" + RemoteMatrixDic[RemoteMatrixValue(CurRemoteV, CurRemoteH)]);
    }
}
