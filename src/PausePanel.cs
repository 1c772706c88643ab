/*
 * A two-button pause dialog in which both buttons share ButtonClick. That handler hides the panel
 * and resumes game time, and Leave then switches to GSMain. Each show rebuilds the remote map with
 * Continue in row 0 and Leave in row 1, and resets the finger to Continue. Back takes the Continue
 * path.
 */
using UnityEngine;

/// <summary>
/// 暂停界面: the run stands while it is up. Up and Down choose, OK acts: continue the run, or
/// leave it for the menu; Back continues.
/// </summary>
public class PausePanel : UIBoxBase
{
    protected override void OnCreate()
    {
        base.OnCreate();
        GetElement<UIButton>("Content/ContinueBtn").OnBindEventClick(ButtonClick);
        GetElement<UIButton>("Content/LeaveBtn").OnBindEventClick(ButtonClick);
        RemoteFinger = GetElement<UIImage>("Content/RemoteFinger");
    }

    protected override void OnShow()
    {
        base.OnShow();
        InitRemoteMap();
    }

    private void ButtonClick(GameObject go)
    {
        Hide();
        // Time resumes for both buttons, before any state change.
        TimeManager.Instance.GameResume();
        if (go.name == "LeaveBtn")
        {
            GameStateManager.Instance.ChangeGS<GSMain>();
        }
    }

    protected override void InitRemoteMap()
    {
        base.InitRemoteMap();
        OnCreateRemoteNewVMap(2);
        AddRemoteMatrixUIElement(0, transform.Find("Content/ContinueBtn").gameObject);
        AddRemoteMatrixUIElement(1, transform.Find("Content/LeaveBtn").gameObject);
        // The row is reset so every show starts on Continue.
        CurRemoteV = 0;
        OnSetFingerTranform(RemotePosition());
    }

    protected override Vector3 RemotePosition()
    {
        return RemotePoint_Tf(CurrentButton());
    }

    private Transform CurrentButton()
    {
        // The current row and column become a key, and the entry stored for it names the button
        // under Content.
        return transform.Find("Content/" + RemoteMatrixDic[RemoteMatrixValue(CurRemoteV, CurRemoteH)]);
    }

    protected override void OnUpdateUpArrow()
    {
        base.OnUpdateUpArrow();
        // The up arrow steps with the down control, and the down arrow with the up control.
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
        ButtonClick(CurrentButton().gameObject);
    }

    protected override void OnUpdateBackArrow()
    {
        base.OnUpdateBackArrow();
        // Back is routed through ButtonClick as a Continue press.
        ButtonClick(transform.Find("Content/ContinueBtn").gameObject);
    }
}
