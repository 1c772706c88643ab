/*
 * Shows an about panel whose two texts are refilled from SystemCaller each time it opens, with
 * sounds on open and close. Showing also rebuilds the remote-navigation map with the close button
 * as its only entry and moves the finger marker onto it. Back and confirm inputs both close the
 * panel.
 */
using UnityEngine;

public class AboutUSPanel : UIBoxBase {

    private UIText AboutInfo;
    private UIText StateMents;
    private UIButton CloseBtn;

    /// <summary>
    /// Handed to OnCreateRemoteNewVMap each time the map is rebuilt.
    /// </summary>
    private int VMap = 1;
    protected override void OnCreate()
    {
        base.OnCreate();
        CloseBtn = GetElement<UIButton>("Content/Close");
        CloseBtn.OnBindEventClick(ButtonClick);
        AboutInfo = GetElement<UIText>("GameInfoList/AbouInfo");
        StateMents = GetElement<UIText>("GameInfoList/StateMents");
        // An inherited field; InitRemoteMap later positions it through OnSetFingerTranform.
        RemoteFinger = GetElement<UIImage>("Content/RemoteFinger");
    }
    
    protected override void OnShow()
    {
        base.OnShow();
        AudioManager.Instance.PlayAudio("UI_common_open", DataCenter.Instance.PlayerData.UICameraTrans, false, true);
        ShowInfo();
        InitRemoteMap();
    }

    //显示基础介绍信息
    public void ShowInfo()
    {
        AboutInfo.SetText(SystemCaller.Instance.AboutInfo());
        StateMents.SetText(SystemCaller.Instance.StateMent_Function());
    }

    public void ButtonClick(GameObject go)
    {
        // Only a click from the object named "Close" closes the panel; other objects are ignored.
        if (go.name.Equals("Close"))
        {
            Close_Func();
        }   
    }

    void Close_Func()
    {
        AudioManager.Instance.PlayAudio("UI_common_close", DataCenter.Instance.PlayerData.UICameraTrans, false, true);
        Hide();
    }

    protected override void InitRemoteMap()
    {
        base.InitRemoteMap();
        OnCreateRemoteNewVMap(VMap);
        // Slot 0 holds the only entry, so RemotePosition can only resolve to "Close".
        AddRemoteMatrixUIElement(0, CloseBtn.gameObject);
        OnSetFingerTranform(RemotePosition());
    }

    protected override void OnUpdateBackArrow()
    {
        base.OnUpdateBackArrow();
        Close_Func();
    }

    protected override void OnUpdateSureArrow()
    {
        base.OnUpdateSureArrow();
        Close_Func();
    }

    protected override Vector3 RemotePosition()
    {
        Vector3 RemotePos = Vector3.zero;
        // Any name other than "Close" falls through the switch and returns Vector3.zero.
        string CurGameObject = RemoteMatrixDic[RemoteMatrixValue(CurRemoteV, CurRemoteH)];
        switch (CurGameObject)
        {
            case "Close":
                RemotePos = RemotePoint_Tf(CloseBtn.transform);
                break;
        }
        return RemotePos;

    }
}
