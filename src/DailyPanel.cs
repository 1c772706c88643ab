/*
 * Seven-day sign-in panel that grants one day's reward per calendar day, with progress kept as
 * numbered state flags in PlayerData. OnShow first detects a new day by comparing today with the
 * stored GameDay and GameYear, calls the reset helpers, and saves the new date. It then sets the
 * claim button and fills the seven day items from SDaysData keys 1 to 7. BtnClick_Func, reached
 * from the button or the remote Sure arrow, claims the first unclaimed item, credits every reward
 * entry, saves, and opens GetPropPanel. onFinish then closes that reward popup and brings up
 * RushModPanel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Daily panel.
/// </summary>
public class DailyPanel : UIBoxBase, IOnGetRewardFinish
{
    /// <summary>
    /// One row for the remote-control matrix, which holds only the claim button.
    /// </summary>
    private int VMap = 1;
    /// <summary>
    /// Filled in order DailyItem1..7, so list slot i is day i+1 and matches SDaysData key i+1.
    /// </summary>
    private List<UIImageBoxDot> DailyList = new List<UIImageBoxDot>();
    private UIButtonDot2 BtnClick;

    protected override void OnCreate()
    {
        base.OnCreate();
        GetElement<UIButton>("Content/Close").OnBindEventClick(ButtonClick);
        BtnClick = GetElement<UIButtonDot2>("Content/BtnClick");
        BtnClick.OnBindEventClick(ButtonClick);
        DailyList.Add(GetElement<UIImageBoxDot>("Content/Weekdays/DailyItem1"));
        DailyList.Add(GetElement<UIImageBoxDot>("Content/Weekdays/DailyItem2"));
        DailyList.Add(GetElement<UIImageBoxDot>("Content/Weekdays/DailyItem3"));
        DailyList.Add(GetElement<UIImageBoxDot>("Content/Weekdays/DailyItem4"));
        DailyList.Add(GetElement<UIImageBoxDot>("Content/Weekdays/DailyItem5"));
        DailyList.Add(GetElement<UIImageBoxDot>("Content/Weekdays/DailyItem6"));
        DailyList.Add(GetElement<UIImageBoxDot>("Content/Weekdays/DailyItem7"));
        RemoteFinger = GetElement<UIImage>("Content/RemoteFinger");
    }

    protected override void OnShow()
    {
        base.OnShow();
        transform.Find("Content").GetComponent<UGUI.PlayTween>().Play(true);

        // A later day of the same year or any later year counts as a new day; e.g. stored day 365
        // of year Y and today day 1 of year Y+1 passes on the year test.
        if (System.DateTime.Now.DayOfYear > DataCenter.Instance.PlayerData.GameDay || System.DateTime.Now.Year > DataCenter.Instance.PlayerData.GameYear)
        {
            BtnClick.ShowAndHide(false);
            BtnClick.image.material = Resources.Load<Material>("Materials/UIShader/Reflection");
            // DailySevenClean runs only when flags 6 and 7 are both set, i.e. after the seventh
            // item has been claimed; DailyFlagClean runs on every new day.
            if (DataCenter.Instance.PlayerData.DailyStateCheck(6) && DataCenter.Instance.PlayerData.DailyStateCheck(7))
            {
                DataCenter.Instance.PlayerData.DailySevenClean();
                DataCenter.Instance.PlayerData.DailyFlagClean();
            }
            else
            {
                DataCenter.Instance.PlayerData.DailyFlagClean();
            }

            // Stored and saved right away, so reopening the panel the same day takes the else
            // branch.
            DataCenter.Instance.PlayerData.GameDay = System.DateTime.Now.DayOfYear;
            DataCenter.Instance.PlayerData.GameYear = System.DateTime.Now.Year;
            DataCenter.Instance.PlayerData.SaveConfigData();
        }
        else
        {
            // Flag 8 is set by BtnClick_Func on each claim, so this chooses the button look for
            // claimed versus unclaimed today; the new-day branch always uses the unclaimed look.
            if (DataCenter.Instance.PlayerData.DailyStateCheck(8))
            {
                BtnClick.ShowAndHide(true);
                BtnClick.image.material = null;
            }
            else
            {
                BtnClick.ShowAndHide(false);
                BtnClick.image.material = Resources.Load<Material>("Materials/UIShader/Reflection");
            }
        }

        // Reads SDaysData keys 1..7, so all seven must exist or the lookup throws.
        for (int i = 0; i < 7; i++)
        {
            Dictionary<int, int> reward = ConfigDataT<SDaysData>.dataMap[i + 1].reward;
            foreach (var item in reward)
            {
                // Only the first reward entry is displayed (the loop breaks), while a claim
                // credits every entry. The third argument marks whether day flag i is already set.
                DailyList[i].InitInfo(item.Value, "Image/DailyPanel/" + item.Key.ToString(), DataCenter.Instance.PlayerData.DailyStateCheck(i), i, ConfigDataT<SDaysData>.dataMap[i + 1].tips, true);
                break;
            }
        }
        InitRemoteMap();
    }

    protected override void OnHide()
    {
        base.OnHide();
    }

    public void ButtonClick(GameObject go)
    {
        if (go.name.Equals("Close"))
        {
            AudioManager.Instance.PlayAudio("UI_common_close", DataCenter.Instance.PlayerData.UICameraTrans);
            this.Hide();
        }
        else if (go.name.Equals("BtnClick"))
        {
            BtnClick_Func();
        }
    }

    /// <summary>
    /// Flag 8 blocks a second claim on the same day and shows the DailyHad tip instead.
    /// </summary>
    private void BtnClick_Func()
    {
        if (DataCenter.Instance.PlayerData.DailyStateCheck(8))
        {
            UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.DailyHad, UILanguage.DailyHadInfo);
        }
        else
        {
            foreach (var i in DailyList)
            {
                // Takes the first item not yet marked as claimed, so days are claimed strictly in
                // order; the break below limits this to one claim per call.
                if (!i.AlreadyGetFlag && !DataCenter.Instance.PlayerData.DailyStateCheck(8))
                {
                    i.AlreadyGet(true);
                    Logger.Log("i.Index i=" + i.Index);
                    // The item's Index is the i that OnShow passed to InitInfo, so it matches the
                    // day flag and the SDaysData key Index+1.
                    DataCenter.Instance.PlayerData.DailyStateAdd(i.Index);
                    DataCenter.Instance.PlayerData.DailyStateAdd(8);
                    // Checked after the day flag is added, so claiming the seventh item (Index 6)
                    // also sets flag 7, which arms the full reset on the next new day.
                    if (DataCenter.Instance.PlayerData.DailyStateCheck(6))
                    {
                        DataCenter.Instance.PlayerData.DailyStateAdd(7);
                    }
                    var reward = ConfigDataT<SDaysData>.dataMap[i.Index + 1].reward;
                    foreach (var item in reward)
                    {
                        DataCenter.Instance.PlayerData.AllAdd(item.Key, item.Value);
                    }
                    // Saved before the popup opens, so the reward stays credited even if the popup
                    // fails to appear.
                    DataCenter.Instance.PlayerData.SaveConfigData();
                    GetPropContextInfo mTarData = new GetPropContextInfo(reward, "Image/DailyPanel/", "TitleTodayAward");
                    GetPropPanel gp = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<GetPropPanel>(mTarData);
                    if (null != gp)
                    {
                        gp.Show();
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Called when the reward popup finishes: clears CardPanel listeners, hides GetPropPanel, and
    /// shows RushModPanel, each only if that page exists.
    /// </summary>
    public void onFinish()
    {
        var cardPanel = GameStateManager.Instance.pCurrentGS.GetUIPage<CardPanel>();
        if (null != cardPanel)
        {
            cardPanel.ClearListener();
        }
        var getPropPanel = GameStateManager.Instance.pCurrentGS.GetUIPage<GetPropPanel>();
        if (null != getPropPanel)
        {
            getPropPanel.Hide();
        }
        var rushModPanel = GameStateManager.Instance.pCurrentGS.GetUIPage<RushModPanel>();
        if (null != rushModPanel)
        {
            rushModPanel.Show();
        }
    }

    protected override void InitRemoteMap()
    {
        base.InitRemoteMap();
        // Builds the one-row matrix and registers the claim button at slot 0, so the finger sits
        // on it.
        OnCreateRemoteNewVMap(VMap);
        AddRemoteMatrixUIElement(0, BtnClick.gameObject);
        OnSetFingerHV();
        OnSetFingerTranform(RemotePosition());
    }

    /// <summary>
    /// The remote Sure arrow claims directly, with the same flag-8 guard as a click.
    /// </summary>
    protected override void OnUpdateSureArrow()
    {
        base.OnUpdateSureArrow();
        BtnClick_Func();
    }

    protected override Vector3 RemotePosition()
    {
        Vector3 result = Vector3.zero;
        // Looks up the element name at the current cell; any name other than "BtnClick" leaves the
        // finger at Vector3.zero.
        var cacheIndex = RemoteMatrixDic[RemoteMatrixValue(CurRemoteV, CurRemoteH)];
        switch (cacheIndex)
        {
            case "BtnClick":
                result = RemotePoint_Tf(BtnClick.transform);
                break;
        }
        return result;
    }
}
