/*
 * A settings panel with music and sound toggles, a close button and an optional About button.
 * Toggle states live in the player data's game-control state, indexed 0 for music and 1 for sound.
 * They are read into the toggles on show and written back on each click, and each click replays or
 * stops audio at once. Clicks and arrow-key navigation lead to the same handlers, matched by
 * GameObject name. The arrow-key navigation uses a one-column matrix of rows: Close, Toggle1,
 * Toggle2, About.
 */
using System;
using System.Collections.Generic;
using UGUI;
using UnityEngine;
using UnityEngine.UI;

public class SettingPanel : UIBoxBase
{
  /// <summary>
  /// The position in this list is the game-control state index that OnShow reads for each toggle.
  /// </summary>
  private List<UIButtonToggleDot> TogList = new List<UIButtonToggleDot>();
  /// <summary>
  /// Row count of the remote matrix when the About button is visible. InitRemoteMap uses one row
  /// fewer when it is hidden.
  /// </summary>
  private int VMap = 4;
  private UIButtonToggleDot Toggle1;
  private UIButtonToggleDot Toggle2;
  private UIButtonToggleDot Toggle3;
  private UIButton CloseBtn;
  private UIButton AboutBtn;

  protected override void OnCreate()
  {
    base.OnCreate();
    // Every button routes to ButtonClick, which dispatches on the GameObject name. The hierarchy
    // names must therefore equal the strings checked there.
    this.CloseBtn = this.GetElement<UIButton>("Content/Close");
    this.CloseBtn.OnBindEventClick(this.ButtonClick);
    this.AboutBtn = this.GetElement<UIButton>("Content/AboutBtn");
    this.AboutBtn.OnBindEventClick(this.ButtonClick);
    this.Toggle1 = this.GetElement<UIButtonToggleDot>("Content/ToggleItem1");
    this.Toggle1.OnBindEventClick(this.ButtonClick);
    this.Toggle2 = this.GetElement<UIButtonToggleDot>("Content/ToggleItem2");
    this.Toggle2.OnBindEventClick(this.ButtonClick);
    this.Toggle3 = this.GetElement<UIButtonToggleDot>("Content/ToggleItem3");
    this.Toggle3.OnBindEventClick(this.ButtonClick);
    // The order of these calls fixes the state indices: Toggle1 is state 0, Toggle2 is state 1 and
    // Toggle3 is state 2.
    this.TogList.Add(this.Toggle1);
    this.TogList.Add(this.Toggle2);
    this.TogList.Add(this.Toggle3);
    this.RemoteFinger = this.GetElement<UIImage>("Content/RemoteFinger");
  }

  protected override void OnShow()
  {
    base.OnShow();
    this.transform.Find("Content").GetComponent<PlayTween>().Play(true);
    AudioManager.Instance.PlayAudio("UI_common_open", DataCenter.Instance.PlayerData.UICameraTrans, false, true, EnumDataDef.AudioType.Sound, 0.0f, 1f);
    // This has to run before InitRemoteMap, which reads the button's activeSelf to size the
    // matrix.
    if (SingletonNoMono<SystemCaller>.Instance.AboutInfo().Equals(string.Empty))
      this.AboutBtn.gameObject.SetActive(false);
    else
      this.AboutBtn.gameObject.SetActive(true);
    for (int index = 0; index < this.TogList.Count; ++index)
      this.TogList[index].RefreshToggle(DataCenter.Instance.PlayerData.GameCtlStateCheck((uint) index));
    this.InitRemoteMap();
  }

  protected override void OnHide()
  {
    base.OnHide();
    PlayerData playerData = DataCenter.Instance.PlayerData;
    // Rebuilds both flags from the stored state so they match whatever the toggles changed while
    // the panel was open.
    playerData.IsMusicOpen = playerData.GameCtlStateCheck(0U);
    playerData.IsSoundOpen = playerData.GameCtlStateCheck(1U);
    if (playerData.IsMusicOpen)
    {
      // Returning here keeps an already playing main track from being restarted.
      if (AudioManager.Instance.IsAudioPlaying("UI_main"))
        return;
      AudioManager.Instance.PlayAudio("UI_main", DataCenter.Instance.PlayerData.UICameraTrans, true, false, EnumDataDef.AudioType.BgMusic, 0.0f, 1f);
    }
    else
      AudioManager.Instance.StopAudio("UI_main");
  }

  public void ButtonClick(GameObject go)
  {
    // A name with no branch falls through and nothing happens.
    if (go.name.Equals("Close"))
      this.Close_Func();
    else if (go.name.Equals("ToggleItem1"))
      this.ToggleItem1_Func(go);
    else if (go.name.Equals("ToggleItem2"))
      this.ToggleItem2_Func(go);
    else if (go.name.Equals("AboutBtn"))
      this.AboutBtn_Func();
  }

  private void Close_Func()
  {
    AudioManager.Instance.PlayAudio("UI_common_close", DataCenter.Instance.PlayerData.UICameraTrans, false, true, EnumDataDef.AudioType.Sound, 0.0f, 1f);
    this.Hide();
  }

  private void RefreshMusicAudioSet()
  {
    PlayerData playerData = DataCenter.Instance.PlayerData;
    playerData.IsMusicOpen = playerData.GameCtlStateCheck(0U);
    playerData.IsSoundOpen = playerData.GameCtlStateCheck(1U);
    // Music on restarts "UI_main" as background music, and music off stops the background track.
    if (playerData.IsMusicOpen)
      AudioManager.Instance.PlayAudio("UI_main", UIManager.Instance.GetCanvasTrans(), true, true, EnumDataDef.AudioType.BgMusic, 0.0f, 1f);
    else
      AudioManager.Instance.StopBackground();
    // With sound on, the open sound plays only when "UI_main" is not playing. With sound off, the
    // open sound is stopped.
    if (playerData.IsSoundOpen)
    {
      if (AudioManager.Instance.IsAudioPlaying("UI_main"))
        return;
      AudioManager.Instance.PlayAudio("UI_common_open", UIManager.Instance.GetCanvasTrans(), true, false, EnumDataDef.AudioType.Sound, 0.0f, 1f);
    }
    else
      AudioManager.Instance.StopAudio("UI_common_open");
  }

  protected override void InitRemoteMap()
  {
    base.InitRemoteMap();
    // With About visible there are 4 rows (0–3). Without it there are 3, but row 3 is still
    // registered below.
    if (this.AboutBtn.gameObject.activeSelf)
      this.OnCreateRemoteNewVMap(this.VMap);
    else
      this.OnCreateRemoteNewVMap(this.VMap - 1);
    // The first argument is the row. The vertical cursor CurRemoteV selects among these rows.
    this.AddRemoteMatrixUIElement(0, this.CloseBtn.gameObject, false);
    this.AddRemoteMatrixUIElement(1, this.Toggle1.gameObject, false);
    this.AddRemoteMatrixUIElement(2, this.Toggle2.gameObject, false);
    this.AddRemoteMatrixUIElement(3, this.AboutBtn.gameObject, false);
    // The finger must be placed after all rows are registered, because RemotePosition looks up the
    // element under the current cursor.
    this.OnSetFingerHV();
    this.OnSetFingerTranform(this.RemotePosition());
  }

  protected override void OnUpdateUpArrow()
  {
    // The up key drives the matrix's down-arrow control, and OnUpdateDownArrow does the reverse.
    base.OnUpdateUpArrow();
    this.OnDownArrowMatrixControl();
  }

  protected override void OnUpdateDownArrow()
  {
    base.OnUpdateDownArrow();
    this.OnUpArrowMatrixControl();
  }

  protected override void OnUpdateBackArrow()
  {
    base.OnUpdateBackArrow();
    this.Close_Func();
  }

  protected override void OnUpdateSureArrow()
  {
    base.OnUpdateSureArrow();
    this.RemoteMatrixAction();
  }

  private void RemoteMatrixAction()
  {
    // Gets the element name stored at the cursor's matrix key and dispatches as a click would. An
    // unmatched name does nothing.
    string key = this.RemoteMatrixDic[this.RemoteMatrixValue(this.CurRemoteV, this.CurRemoteH)];
    if (key != "ToggleItem1")
    {
      if (key != "ToggleItem2")
      {
        if (key != "AboutBtn")
        {
          if (key != "Close")
            return;
          this.Close_Func();
        }
        else
          this.AboutBtn_Func();
      }
      else
        this.ToggleItem2_Func(this.Toggle2.gameObject);
    }
    else
      this.ToggleItem1_Func(this.Toggle1.gameObject);
  }

  protected override Vector3 RemotePosition()
  {
    // Stays Vector3.zero if the cursor's name matches no case.
    Vector3 position = Vector3.zero;
    string key = this.RemoteMatrixDic[this.RemoteMatrixValue(this.CurRemoteV, this.CurRemoteH)];
    switch (key)
    {
      case "ToggleItem1":
        position = this.RemotePoint_Tf(this.Toggle1.transform);
        break;
      case "ToggleItem2":
        position = this.RemotePoint_Tf(this.Toggle2.transform);
        break;
      case "AboutBtn":
        position = this.RemotePoint_Tf(this.AboutBtn.transform);
        break;
      case "Close":
        position = this.RemotePoint_Tf(this.CloseBtn.transform);
        break;
    }
    return position;
  }

  private void ToggleItem1_Func(GameObject go)
  {
    // ToggleClick returns the new toggle state: true adds state 0 and false removes it. The audio
    // then refreshes so the change is heard while the panel is still open.
    if (go.GetComponent<UIButtonToggleDot>().ToggleClick())
      DataCenter.Instance.PlayerData.GameCtlStateAdd(0U);
    else
      DataCenter.Instance.PlayerData.GameCtlStateMin(0U);
    this.RefreshMusicAudioSet();
  }

  private void ToggleItem2_Func(GameObject go)
  {
    if (go.GetComponent<UIButtonToggleDot>().ToggleClick())
      DataCenter.Instance.PlayerData.GameCtlStateAdd(1U);
    else
      DataCenter.Instance.PlayerData.GameCtlStateMin(1U);
    this.RefreshMusicAudioSet();
  }

  private void AboutBtn_Func()
  {
    // The settings panel is hidden first. If the About page cannot be created, nothing is shown
    // afterwards.
    this.Hide();
    AboutUSPanel uiPage = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<AboutUSPanel>(null, null);
    if (uiPage == null)
      return;
    uiPage.Show();
  }
}
