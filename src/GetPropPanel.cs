/*
 * Lists the items of a GetPropContextInfo, one copy of the Item sample per id, and plays the
 * reward sound on each show. The button, OK and Back all close it through Hide, whose OnHide
 * clears the list, tells OnFinish and then shows PrePanel again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 获得道具: shows each granted item with its count; OK or Back closes it.
/// </summary>
public class GetPropPanel : UIBoxBase
{
    private GetPropContextInfo mInfo;
    private UIImage Title;
    private GameObject ItemSample;

    protected override void OnCreate()
    {
        base.OnCreate();
        Title = GetElement<UIImage>("Content/Title");
        ItemSample = transform.Find("Content/Items/Item").gameObject;
        GetElement<UIButton>("Content/SureBtn").OnBindEventClick(ButtonClick);
    }

    public override void SetStateData(object data, UIBoxBase box = null)
    {
        // OnShow and OnHide both read the info set here, so it must be set before Show.
        mInfo = (GetPropContextInfo)data;
    }

    protected override void OnShow()
    {
        base.OnShow();
        AudioManager.Instance.PlayAudio("UI_reward", DataCenter.Instance.PlayerData.UICameraTrans);
        // Clears the copies of an earlier show before adding this one's; for example, items {3: 2}
        // give one element, Item3, showing 2 with the icon at IconPath + "3".
        RemoveDynamicElements();
        Title.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + mInfo.Title));
        foreach (KeyValuePair<int, int> item in mInfo.Items)
        {
            UIImageBoxDot box = AddElement<UIImageBoxDot>(ItemSample, "Item" + item.Key);
            box.InitInfo(item.Value, mInfo.IconPath + item.Key, false);
            box.Show();
        }
    }

    protected override void OnHide()
    {
        base.OnHide();
        RemoveDynamicElements();
        if (mInfo.OnFinish != null)
        {
            mInfo.OnFinish.onFinish();
        }
        if (mInfo.PrePanel != null)
        {
            mInfo.PrePanel.Show();
        }
    }

    private void ButtonClick(GameObject go)
    {
        Hide();
    }

    protected override void OnUpdateSureArrow()
    {
        base.OnUpdateSureArrow();
        Hide();
    }

    protected override void OnUpdateBackArrow()
    {
        base.OnUpdateBackArrow();
        Hide();
    }
}
