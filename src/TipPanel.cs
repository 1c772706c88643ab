/*
 * A confirm tip built from its prefab elements. SetStateData takes the TipData and drops the old
 * callbacks, so SetCallBack must come after it. OnShow fills the text, shows Cancel only for
 * BuyCancel tips and rebuilds the remote map. Both mouse clicks and remote keys end in
 * ButtonClick.
 */
using UnityEngine;

/// <summary>
/// 提示框: shows TipData's message. A buy-or-cancel tip has a Cancel button beside OK; OK acts on
/// the button that the finger is on, Back cancels. Either closes the tip before its callback runs.
/// </summary>
public class TipPanel : UIBoxBase
{
    private TipData mTipData;
    private UIText Msg;
    private UIButton SureBtn;
    private UIButton CancelBtn;
    private UIButton.VoidDelegate mOnSure;
    private UIButton.VoidDelegate mOnCancel;

    protected override void OnCreate()
    {
        base.OnCreate();
        Msg = GetElement<UIText>("Content/Msg");
        SureBtn = GetElement<UIButton>("Content/SureBtn");
        SureBtn.OnBindEventClick(ButtonClick);
        CancelBtn = GetElement<UIButton>("Content/CancelBtn");
        CancelBtn.OnBindEventClick(ButtonClick);
        RemoteFinger = GetElement<UIImage>("Content/RemoteFinger");
    }

    public override void SetStateData(object data, UIBoxBase box = null)
    {
        mTipData = (TipData)data;
        // This keeps a reused panel from firing the previous tip's callbacks.
        mOnSure = null;
        mOnCancel = null;
    }

    public void SetCallBack(UIButton.VoidDelegate onSure, UIButton.VoidDelegate onCancel)
    {
        mOnSure = onSure;
        mOnCancel = onCancel;
    }

    protected override void OnShow()
    {
        base.OnShow();
        Msg.SetText(mTipData.Content);
        // This must run before InitRemoteMap, which maps only active buttons.
        CancelBtn.gameObject.SetActive(mTipData.type == EnumDataDef.TipType.BuyCancel);
        InitRemoteMap();
    }

    protected override void InitRemoteMap()
    {
        base.InitRemoteMap();
        OnCreateRemoteNewVMap(1);
        AddRemoteMatrixUIElement(0, SureBtn.gameObject);
        // A hidden Cancel is skipped by the active-only default, so a plain tip has one cell, Sure
        // at column 0.
        AddRemoteMatrixUIElement(0, CancelBtn.gameObject);
        CurRemoteH = 0;
        OnSetFingerTranform(RemotePosition());
    }

    private void ButtonClick(GameObject go)
    {
        // Hiding first means a callback that opens another page is not undone by this hide.
        Hide();
        // Any object other than Sure, including the one Back passes, takes the cancel callback.
        UIButton.VoidDelegate callBack = go == SureBtn.gameObject ? mOnSure : mOnCancel;
        if (callBack != null)
        {
            callBack(go);
        }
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

    protected override void OnUpdateSureArrow()
    {
        base.OnUpdateSureArrow();
        // Column 0 is Sure; column 1 exists only while Cancel is shown.
        ButtonClick(CurRemoteH == 0 ? SureBtn.gameObject : CancelBtn.gameObject);
    }

    protected override void OnUpdateBackArrow()
    {
        base.OnUpdateBackArrow();
        ButtonClick(CancelBtn.gameObject);
    }

    protected override Vector3 RemotePosition()
    {
        return RemotePoint_Tf(CurRemoteH == 0 ? SureBtn.transform : CancelBtn.transform);
    }
}
