/*
 * A UIBoxBase panel that grants one activity reward and tracks which tab is marked for single use
 * in a bitmask. GetGiftProp takes a reward pair, often one picked by FirstPair, and branches on
 * its prop id. A combination package is expanded into its shop entry's items, ids 11031 to 11034
 * only show a confirm tip, and any other id is granted as is. Granted items go into PlayerData
 * through AllAdd before a GetPropPanel shows them. TabOnlyUse, TabOnlyCheck and TabClean all work
 * on the same TabOneUse field.
 */
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using UGUI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ActivityGamePanel : UIBoxBase
{
    /// <summary>
    /// Bitmask in which bit n marks tab n; only the low five bits are cleared by TabClean.
    /// </summary>
    private int TabOneUse;
    private readonly int CubeNum = 10;

    protected override void OnCreate()
    {
        base.OnCreate();
    }

    protected override void OnHide()
    {
    }

    protected override void OnShow()
    {
        base.OnShow();
    }

    private void ButtonClick(GameObject go)
    {
    }

    private void AOnlineDayOnCreate()
    {
    }

    private void AOnlineDayUIInit()
    {
    }

    private void ARoundZhuanPanOnCreate()
    {
    }

    private void SecondActivityUIInit()
    {
    }

    private void SecondActivityBtnClick(GameObject go)
    {
    }

    private void SecondBtnFinish(UITweenerBase tween)
    {
    }

    private void ACubeZhuanPanOnCreate()
    {
    }

    private void ACubeZhuanPanUIInit()
    {
    }

    private void ThirdActivityBtnClick(GameObject go)
    {
    }

    private IEnumerator ThirdCubeAction()
    {
        yield return 0;
    }

    public int ThirdActivityRandom()
    {
        int result = -1;
        return result;
    }

    private void AExchangeOnCreate()
    {
    }

    private void BtnExchangeClick(GameObject go)
    {
    }

    public void ActivityGift(string str)
    {
    }

    private void AOnlineTimeOnCreate()
    {
    }

    private void Update()
    {
    }

    private void AOnlineTimeUIInit()
    {
    }

    private void FifUIReflash()
    {
    }

    private void Show_Init()
    {
    }

    private void HideFlag()
    {
    }

    /// <summary>
    /// Returns the first pair in the dictionary's enumeration order, or a default pair with key 0
    /// and value 0 when the dictionary is empty.
    /// </summary>
    private KeyValuePair<int, int> FirstPair(Dictionary<int, int> reward)
    {
        KeyValuePair<int, int> first = new KeyValuePair<int, int>();
        foreach (KeyValuePair<int, int> pair in reward)
        {
            first = pair;
            break;
        }
        return first;
    }

    private bool CombinationPackage(int PropID)
    {
        return false;
    }

    private bool BillPackage(int PropID)
    {
        // Inclusive range check: 11031 and 11034 both return true, 11035 returns false.
        return PropID >= 11031 && PropID <= 11034;
    }

    private void GetGiftProp(KeyValuePair<int, int> DictoryKey)
    {
        if (CombinationPackage(DictoryKey.Key))
        {
            // The package is expanded only when the prop's searchShopID is nonzero and exactly one
            // package is granted; otherwise nothing is added or shown.
            int shopId = ConfigDataT<PropData>.dataMap[DictoryKey.Key].searchShopID;
            if (shopId != 0 && DictoryKey.Value == 1)
            {
                PlayerData playerData = DataCenter.Instance.PlayerData;
                Dictionary<int, int> items = ConfigDataT<ShopData>.dataMap[shopId].getItem;
                foreach (KeyValuePair<int, int> item in items)
                {
                    // Each item is added to the player before the panel opens, so if
                    // CreateAndGetUIPage returns null the items are still granted.
                    playerData.AllAdd(item.Key, item.Value);
                }
                GetPropContextInfo info = new GetPropContextInfo(items, "Image/DailyPanel/", "TitleCongratulationsGet", null, null);
                GetPropPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<GetPropPanel>(info, null);
                if (panel != null)
                {
                    panel.Show();
                }
            }
        }
        else if (BillPackage(DictoryKey.Key))
        {
            TipData tipData = new TipData(EnumDataDef.TipType.Confirm, "话费的兑换,还没实现部分!", null);
            TipPanel tipPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<TipPanel>(tipData, null);
            tipPanel.Show();
        }
        else
        {
            // The single reward is wrapped in a dictionary so it can use the same grant-and-show
            // path as package contents.
            Dictionary<int, int> items = new Dictionary<int, int>();
            items.Add(DictoryKey.Key, DictoryKey.Value);
            PlayerData playerData = DataCenter.Instance.PlayerData;
            foreach (KeyValuePair<int, int> item in items)
            {
                playerData.AllAdd(item.Key, item.Value);
            }
            GetPropContextInfo info = new GetPropContextInfo(items, "Image/DailyPanel/", "TitleCongratulationsGet", null, null);
            GetPropPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<GetPropPanel>(info, null);
            if (panel != null)
            {
                panel.Show();
            }
        }
    }

    private void ActivitySecondInit()
    {
    }

    public void TabOnlyUse(int id)
    {
        // Clearing first makes ids 0 to 4 exclusive: using 3 after 1 leaves only bit 3 set, value
        // 8 if no higher bits were set.
        TabClean();
        TabOneUse |= 1 << id;
    }

    public bool TabOnlyCheck(int id)
    {
        return (TabOneUse & (1 << id)) > 0;
    }

    public void TabClean()
    {
        // ~31 clears bits 0 to 4 and keeps the rest: 42 becomes 32.
        TabOneUse &= ~31;
    }

    private void TabCC(int Tabindex)
    {
    }
}
