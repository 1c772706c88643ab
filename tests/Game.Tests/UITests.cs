/*
 * Drives the main menu, settings, tips, audio and the announcement scroller through GameRun.Press.
 * It checks the focus (finger) and text in FrameLoop.Dump and the active flags of pages. The State
 * property reads the current game state on each access, so after ChangeGS it returns the new
 * state. Menu positions are counted in presses from EndlessBtn, where each run's focus starts, and
 * the settings toggles must persist across Restart.
 */
using UnityEngine;
using Xunit;

public class UITests
{
    private static IBaseGameState State
    {
        get { return GameStateManager.Instance.pCurrentGS; }
    }

    [Fact]
    public void ArrowsWalkTheMenuWithinItsEdgesOkOpensSettingsAndKeysReachTheTopPageOnly()
    {
        using (new GameRun())
        {
            Assert.Contains("NewMainPanel: NewMainPanel(finger=EndlessBtn)", FrameLoop.Dump());
            // UpArrow at the top edge leaves the finger on EndlessBtn. Seven downs reach
            // SettingBtn (see the music test), so the eighth down changes nothing.
            GameRun.Press(KeyCode.UpArrow);
            Assert.Contains("(finger=EndlessBtn)", FrameLoop.Dump());
            GameRun.Press(KeyCode.DownArrow, 8);
            Assert.Contains("(finger=SettingBtn)", FrameLoop.Dump());

            GameRun.Press(KeyCode.Return);
            SettingPanel settings = State.GetUIPage<SettingPanel>();
            Assert.True(settings.gameObject.activeSelf);
            // With settings open, DownArrow moves only the settings finger to ToggleItem1, and the
            // main panel's finger stays on SettingBtn.
            GameRun.Press(KeyCode.DownArrow);
            string screen = FrameLoop.Dump();
            Assert.Contains("SettingPanel: SettingPanel(finger=ToggleItem1)", screen);
            Assert.Contains("NewMainPanel: NewMainPanel(finger=SettingBtn)", screen);

            // Escape hides settings and leaves the main panel showing.
            GameRun.Press(KeyCode.Escape);
            Assert.False(settings.gameObject.activeSelf);
            Assert.True(State.GetUIPage<NewMainPanel>().gameObject.activeSelf);
        }
    }

    [Fact]
    public void APageIsMadeOnceHiddenAndGoesWithItsStateAndJumpToUIOpensTheNextMainState()
    {
        using (new GameRun())
        {
            // GetUIPage only looks a page up; CreateAndGetUIPage makes it once, hidden, and
            // returns that same instance afterward.
            Assert.Null(State.GetUIPage<AboutUSPanel>());
            AboutUSPanel about = State.CreateAndGetUIPage<AboutUSPanel>();
            Assert.False(about.gameObject.activeSelf);
            Assert.Same(about, State.CreateAndGetUIPage<AboutUSPanel>());
            Assert.Same(about, State.GetUIPage<AboutUSPanel>());

            // JumpToUI is set before the state changes. One frame later the new GSMain shows
            // AboutUSPanel, and NewMainPanel is never created.
            GSMain.JumpToUI(typeof(AboutUSPanel));
            GameStateManager.Instance.ChangeGS<GSMain>();
            FrameLoop.Step();
            // The old page was destroyed with its state. Unity's overloaded == treats a destroyed
            // object as null while Assert.Null checks the real reference, so == is used here.
            Assert.True(about == null);
            Assert.True(State.GetUIPage<AboutUSPanel>().gameObject.activeSelf);
            Assert.Null(State.GetUIPage<NewMainPanel>());
        }
    }

    [Fact]
    public void TurningMusicOffInSettingsStopsTheMenuMusicAndLastsIntoTheNextStart()
    {
        using (GameRun run = new GameRun())
        {
            Assert.True(AudioManager.Instance.IsAudioPlaying("UI_main"));
            GameRun.Press(KeyCode.DownArrow, 7);
            GameRun.Press(KeyCode.Return);
            GameRun.Press(KeyCode.DownArrow);
            // This Return turns the first toggle, music, off and stops the menu music.
            GameRun.Press(KeyCode.Return);
            Assert.Contains("ToggleItem1: UIButtonToggleDot(off)", FrameLoop.Dump());
            Assert.False(AudioManager.Instance.IsAudioPlaying("UI_main"));

            // After Restart the menu music stays silent and settings still show music off and
            // sound on.
            run.Restart();
            Assert.False(AudioManager.Instance.IsAudioPlaying("UI_main"));
            GameRun.Press(KeyCode.DownArrow, 7);
            GameRun.Press(KeyCode.Return);
            Assert.Contains("ToggleItem1: UIButtonToggleDot(off)", FrameLoop.Dump());
            Assert.Contains("ToggleItem2: UIButtonToggleDot(on)", FrameLoop.Dump());
        }
    }

    [Fact]
    public void SoundOffAfterMusicOffStopsTheLoopThatStoodForTheMusic()
    {
        using (new GameRun())
        {
            GameRun.Press(KeyCode.DownArrow, 7);
            GameRun.Press(KeyCode.Return);
            GameRun.Press(KeyCode.DownArrow);
            GameRun.Press(KeyCode.Return);
            // With music off, UI_common_open is playing. Turning sound off with the second toggle
            // must leave nothing marked as playing in the dump.
            Assert.True(AudioManager.Instance.IsAudioPlaying("UI_common_open"));
            GameRun.Press(KeyCode.DownArrow);
            GameRun.Press(KeyCode.Return);
            Assert.Contains("ToggleItem2: UIButtonToggleDot(off)", FrameLoop.Dump());
            Assert.DoesNotContain(" playing)", FrameLoop.Dump());
        }
    }

    [Fact]
    public void ATipClosesOnOkOrBackAndCallsTheCallbackOfThatButton()
    {
        using (new GameRun())
        {
            string called = "";
            UIManager.Instance.ShowTip(go => called += "sure", go => called += "cancel", EnumDataDef.TipType.BuyCancel, "more gold?");
            Assert.Contains("Msg: UIText, Text(\"more gold?\")", FrameLoop.Dump());
            // BuyCancel shows OK and Cancel. RightArrow moves to Cancel, and Return calls only the
            // cancel callback and hides the tip.
            GameRun.Press(KeyCode.RightArrow);
            GameRun.Press(KeyCode.Return);
            Assert.Equal("cancel", called);
            Assert.False(State.GetUIPage<TipPanel>().gameObject.activeSelf);

            // A confirm tip has OK alone; Back still cancels.
            UIManager.Instance.ShowTip(go => called += "+sure", go => called += "+cancel", EnumDataDef.TipType.Confirm, "done");
            // RightArrow has nowhere to go on a Confirm tip, so Return still calls sure.
            GameRun.Press(KeyCode.RightArrow);
            GameRun.Press(KeyCode.Return);
            UIManager.Instance.ShowTip(go => called += "+sure", go => called += "+cancel", EnumDataDef.TipType.Confirm, "done");
            GameRun.Press(KeyCode.Escape);
            Assert.Equal("cancel+sure+cancel", called);
        }
    }

    [Fact]
    public void SoundsFollowTheSettingsAndOneMusicPlaysAtATime()
    {
        using (new GameRun())
        {
            PlayerData player = DataCenter.Instance.PlayerData;
            AudioManager audio = AudioManager.Instance;
            audio.PlayAudio("item_shield", null, true);
            // Starting UI_battle as BgMusic stops UI_main, the menu music that was playing, while
            // the looping effect sound keeps playing.
            audio.PlayAudio("UI_battle", null, true, true, EnumDataDef.AudioType.BgMusic);
            Assert.True(audio.IsAudioPlaying("item_shield") && audio.IsAudioPlaying("UI_battle"));
            Assert.False(audio.IsAudioPlaying("UI_main"));

            // StopBackground stops the background music only.
            audio.StopBackground();
            Assert.True(audio.IsAudioPlaying("item_shield"));
            Assert.False(audio.IsAudioPlaying("UI_battle"));

            // With IsSoundOpen false, a fresh play of a sound effect does not start.
            player.IsSoundOpen = false;
            audio.StopAudio("item_shield");
            audio.PlayAudio("item_shield", null, true);
            Assert.False(audio.IsAudioPlaying("item_shield"));
        }
    }

    [Fact]
    public void TheAnnouncementsFromTheSettingsFileScrollOneAClickAndTheLastStays()
    {
        using (new GameRun())
        {
            UIButton scoll = State.GetUIPage<NewMainPanel>().GetElement<UIButton>("ScollText/ScollImg");
            Assert.Contains("ScollTxt: UIText, Text(\"欢迎来到无尽跑酷!\")", FrameLoop.Dump());
            // Clicks are sent straight to the button with null event data. Each click shows the
            // next announcement, and a click on the last one leaves it in place.
            scoll.OnPointerClick(null);
            Assert.Contains("ScollTxt: UIText, Text(\"每日签到可领取奖励。\")", FrameLoop.Dump());
            scoll.OnPointerClick(null);
            Assert.Contains("ScollTxt: UIText, Text(\"每日签到可领取奖励。\")", FrameLoop.Dump());
        }
    }

    [Fact]
    public void PhoneNumbersAreElevenDigitsFromThirteenOn()
    {
        // 11 digits starting with 13 pass; starting with 12, or having only 10 digits, fails.
        Assert.True(UIManager.Instance.IsPhoneNum("13912345678"));
        Assert.False(UIManager.Instance.IsPhoneNum("12912345678"));
        Assert.False(UIManager.Instance.IsPhoneNum("1391234567"));
    }
}
