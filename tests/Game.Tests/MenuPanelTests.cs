/*
 * Drives the main menu and its panels with remote keys and simulated clicks, then checks what
 * lands in the player's data. It covers the daily reward, the endless task reward, choosing a
 * role, the contact form against a local ActivityServer stub, the gift exchange and the activity
 * tabs. Menu entries are reached by counting DownArrow presses from the top, so the tests depend
 * on the order of the menu buttons. Click calls a child's click handler and steps one frame so the
 * panel can react. StepUntil waits for replies that arrive on another thread.
 */
using System;
using System.IO;
using System.Threading;
using ActivityServerStub;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuPanelTests
{
    private const int ROLE_ID = 5101;

    private static PlayerData Player
    {
        get { return DataCenter.Instance.PlayerData; }
    }

    private static T Page<T>() where T : UIBoxBase
    {
        return GameStateManager.Instance.pCurrentGS.GetUIPage<T>();
    }

    private static void Click(UIBoxBase page, string path)
    {
        // The handler receives a null event, so this helper suits only handlers that ignore their
        // argument.
        page.transform.Find(path).GetComponent<IPointerClickHandler>().OnPointerClick(null);
        FrameLoop.Step();
    }

    // Runs frames until the condition holds, for answers that come from another thread.
    private static void StepUntil(Func<bool> condition)
    {
        // The loop allows 300 rounds of 10 ms, about 3 s, then returns without error, leaving the
        // next assertion to report a timeout.
        for (int i = 0; i < 300 && !condition(); i++)
        {
            Thread.Sleep(10);
            FrameLoop.Step();
        }
    }

    [Fact]
    public void TodaysRewardIsClaimedOnceADayAndTheNextDayBringsTheNext()
    {
        using (new GameRun())
        {
            // Three DownArrows reach the daily entry. The first Return opens the panel and the
            // second claims day one, taking gold from 1000 to 1100 and setting bit 0 (the first
            // day) and bit 8 (today's claim).
            GameRun.Press(KeyCode.DownArrow, 3);
            GameRun.Press(KeyCode.Return);
            GameRun.Press(KeyCode.Return);
            Assert.Equal(1100, Player.GoldNum);
            Assert.True(Player.DailyStateCheck(0) && Player.DailyStateCheck(8));
            Assert.Contains("Item10042: UIImageBoxDot", FrameLoop.Dump());

            // A second claim on the same day leaves gold at 1100 and shows the already-claimed
            // text.
            GameRun.Press(KeyCode.Return);
            GameRun.Press(KeyCode.Return);
            Assert.Equal(1100, Player.GoldNum);
            Assert.Contains("Text(\"" + UILanguage.DailyHadInfo + "\")", FrameLoop.Dump());
            GameRun.Press(KeyCode.Return);

            // The day turns: the panel opened again frees today's claim, and the second day's
            // reward comes.
            Player.GameYear--;
            // With the stored year moved back, closing and reopening the panel counts as a new
            // day. Claiming then gives item 10004 once and sets bit 1.
            Click(Page<DailyPanel>(), "Content/Close");
            GameRun.Press(KeyCode.Return);
            GameRun.Press(KeyCode.Return);
            Assert.Equal(1, Player.PropDataInfo[10004]);
            Assert.True(Player.DailyStateCheck(1));
        }
    }

    [Fact]
    public void AFinishedEndlessTaskGivesItsRewardOnce()
    {
        using (new GameRun())
        {
            // State 2 marks the current endless task as finished. Claiming sets it to 3, pays 100
            // gold (1000 to 1100) and hides the button, so the reward cannot be taken twice.
            Player.EndlessState[Player.curEndlessTaskID] = 2;
            GameRun.Press(KeyCode.Return);
            EndlessPanel endless = Page<EndlessPanel>();
            Click(endless, "TaskBoard/GainGrid/GainRewBtn");
            Assert.Equal(3, Player.EndlessState[Player.curEndlessTaskID]);
            Assert.Equal(1100, Player.GoldNum);
            Assert.False(endless.transform.Find("TaskBoard/GainGrid/GainRewBtn").gameObject.activeSelf);
        }
    }

    [Fact]
    public void StartingTheEndlessRunReleasesTheEndlessPagesIdleModels()
    {
        using (new GameRun())
        {
            // Return opens the endless page with its idle stage models, and starting the run must
            // remove them and leave no common panel.
            GameRun.Press(KeyCode.Return);
            Assert.Contains("IdleStage", FrameLoop.Dump());
            Click(Page<EndlessPanel>(), "StartBtn");
            Assert.DoesNotContain("IdleStage", FrameLoop.Dump());
            Assert.Null(GameStateManager.Instance.pCurrentGS.GetUIPage<CommonPanel>());
        }
    }

    [Fact]
    public void ARoleChosenInCharacterPanelRunsFromNowOnAndBackLeadsToTheMenu()
    {
        using (GameRun run = new GameRun())
        {
            // The role is unlocked first. In the character panel the finger starts on Item1101;
            // RightArrow and Return pick role 5101, which must still be chosen after a restart.
            Player.AllAdd(ROLE_ID, 1);
            GameRun.Press(KeyCode.Return);
            Click(Page<EndlessPanel>(), "CharaBtn");
            Assert.Contains("CharacterPanel: CharacterPanel(finger=Item1101)", FrameLoop.Dump());
            GameRun.Press(KeyCode.RightArrow);
            GameRun.Press(KeyCode.Return);
            Assert.Equal(ROLE_ID, DataCenter.Instance.RoleDataHandle.curRoleID);
            Assert.True(Page<EndlessPanel>().pIsShow);
            Assert.Contains("Idle5101", FrameLoop.Dump());

            Click(Page<EndlessPanel>(), "BackBtn");
            Assert.True(Page<NewMainPanel>().pIsShow);
            run.Restart();
            Assert.Equal(ROLE_ID, DataCenter.Instance.RoleDataHandle.curRoleID);
        }
    }

    [Fact]
    public void AContactNumberIsCheckedThenSentAndAnUnreachedServerKeepsThePanelOpen()
    {
        using (GameRun run = new GameRun())
        {
            // The stub is given this file, and the request it receives is read back from it.
            string file = Path.Combine(run.SaveFolder, "ActivityServer.txt");
            GameRun.Press(KeyCode.DownArrow, 5);
            GameRun.Press(KeyCode.Return);
            ContactPanel contact = Page<ContactPanel>();
            InputField phone = contact.transform.Find("PhoneInputField").GetComponent<InputField>();
            using (new ActivityServer(SystemCaller.Instance.ActivityServer(), file))
            {
                // A ten-digit number starting with 2 is refused locally with a tip and nothing is
                // sent; Return dismisses the tip.
                phone.text = "2391234567";
                Click(contact, "Sure");
                Assert.Contains("Text(\"请输入有效的手机号!\")", FrameLoop.Dump());
                GameRun.Press(KeyCode.Return);

                // An eleven-digit number is posted, and the panel closes only once the reply comes
                // back from another thread.
                phone.text = "13912345678";
                Click(contact, "Sure");
                StepUntil(() => !contact.pIsShow);
                Assert.False(contact.pIsShow);
            }
            // Only the accepted number reached the stub, as one form-encoded line with empty name
            // and content.
            Assert.Equal("activity=GoldenEgg&phone=13912345678&name=&content=\n", File.ReadAllText(file));

            // With the stub disposed, the same send cannot connect, a tip reports it, and the
            // contact panel stays open.
            GameRun.Press(KeyCode.Return);
            contact.transform.Find("PhoneInputField").GetComponent<InputField>().text = "13912345678";
            Click(contact, "Sure");
            StepUntil(() => Page<TipPanel>().pIsShow);
            Assert.Contains("Text(\"暂时无法连接服务器,请稍后再试!\")", FrameLoop.Dump());
            Assert.True(contact.pIsShow);
        }
    }

    [Fact]
    public void TheExchangeButtonCreditsTheGiftAndCloseCreditsNothing()
    {
        using (new GameRun())
        {
            // Four DownArrows reach the exchange entry. Exchanging credits 500 gold (1000 to
            // 1500), shows the prop panel and closes the exchange panel, while Close later credits
            // nothing.
            GameRun.Press(KeyCode.DownArrow, 4);
            GameRun.Press(KeyCode.Return);
            Click(Page<ExchangeGiftPanel>(), "ExchangeUrlBtn");
            Assert.Equal(1500, Player.GoldNum);
            Assert.True(Page<GetPropPanel>().pIsShow);
            Assert.False(Page<ExchangeGiftPanel>().pIsShow);

            GameRun.Press(KeyCode.Return);
            GameRun.Press(KeyCode.Return);
            Click(Page<ExchangeGiftPanel>(), "CloseBtn");
            Assert.Equal(1500, Player.GoldNum);
            Assert.False(Page<ExchangeGiftPanel>().pIsShow);
            GameRun.Press(KeyCode.DownArrow);
            Assert.Contains("NewMainPanel(finger=ContactBtn)", FrameLoop.Dump());
        }
    }

    [Fact]
    public void ActivityTabsKeepOneTabOfTheFirstFive()
    {
        // Runs without a GameRun and uses only the panel's tab bookkeeping: after tab 1 and then
        // tab 3, only 3 is marked, and TabClean clears it.
        ActivityGamePanel panel = new GameObject("ActivityGamePanel").AddComponent<ActivityGamePanel>();
        panel.TabOnlyUse(1);
        panel.TabOnlyUse(3);
        Assert.True(panel.TabOnlyCheck(3));
        Assert.False(panel.TabOnlyCheck(1));
        panel.TabClean();
        Assert.False(panel.TabOnlyCheck(3));
    }
}
