using System;

/// <summary>
/// 主界面状态: the first state of the game. It shows the main menu, or the page that JumpToUI
/// named before the change, and plays the menu music.
/// </summary>
public class GSMain : IBaseGameState
{
    private static Type mJumpUI;

    public static void JumpToUI(Type panel)
    {
        mJumpUI = panel;
    }

    public override void Enter()
    {
        base.Enter();
        UIBoxBase page = CreateAndGetUIPage(mJumpUI ?? typeof(NewMainPanel), null, null);
        mJumpUI = null;
        if (page != null)
        {
            page.Show();
        }
        AudioManager.Instance.PlayAudio("UI_main", DataCenter.Instance.PlayerData.UICameraTrans, true, false, EnumDataDef.AudioType.BgMusic);
    }
}
