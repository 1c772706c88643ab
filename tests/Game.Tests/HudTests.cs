/*
 * Plays whole runs frame by frame through GameRun and FrameLoop and checks what the player sees:
 * HUD texts, the pause panel, the revive flow after a loss, victory and the saved pass progress, a
 * timed effect, and the guide's jump prompt. Each test opens its own GameRun in a using block, so
 * its save folder and systems are removed at the end. The HUD is read from the FrameLoop.Dump
 * text, and pages are fetched from the current game state.
 */
using UnityEngine;
using Xunit;

public class HudTests
{
    /// <summary>
    /// Looked up on every access instead of being cached.
    /// </summary>
    private static Role Role
    {
        get { return RoleService.Instance.GetRunningRole(); }
    }

    private static T Page<T>() where T : UIBoxBase
    {
        return GameStateManager.Instance.pCurrentGS.GetUIPage<T>();
    }

    [Fact]
    public void TheHudShowsTheRunsScoreAndHp()
    {
        using (new GameRun())
        {
            GameRun.StartPass();
            // After 4 s the HUD is expected to show score 30 and gold 3. One obstacle touch then
            // takes hp from 3 to 2 within a single frame.
            FrameLoop.Run(4f);
            Assert.Contains("Score: UIText, Text(\"30\")", FrameLoop.Dump());
            Assert.Contains("Gold: UIText, Text(\"3\")", FrameLoop.Dump());
            Role.TouchObstacle(true, 1);
            FrameLoop.Step();
            Assert.Contains("Hp: UIText, Text(\"2/3\")", FrameLoop.Dump());
        }
    }

    [Fact]
    public void PauseStopsTheRunAndContinueGoesOn()
    {
        using (new GameRun())
        {
            GameRun.StartPass();
            FrameLoop.Run(2f);
            GameRun.Press(KeyCode.Escape);
            Assert.True(Page<PausePanel>().pIsShow);
            // While paused, the role's x must stay put for a whole second; once Return resumes,
            // one second must carry it more than 5 units on.
            float x = Role.GetPos().x;
            FrameLoop.Run(1f);
            Assert.Equal(x, Role.GetPos().x);
            GameRun.Press(KeyCode.Return);
            FrameLoop.Run(1f);
            Assert.True(Role.GetPos().x > x + 5f);
        }
    }

    [Fact]
    public void ALossOffersTheRevivePackageThenARevivalAndGivingUpEndsTheRun()
    {
        using (new GameRun())
        {
            GameRun.StartPass();
            FrameLoop.Run(2f);
            // With one hp left, the role is placed at x 100, where the run is expected to end in a
            // loss within 4 s.
            GameData.Instance.CurHp = 1;
            Role.SetPos(new Vector3(100f, 0.5f, 0f));
            FrameLoop.Run(4f);
            Assert.True(GameData.Instance.IsLose);
            Assert.True(Page<RolePackagePanel>().pIsShow);

            // Escape on the package offer leads to the revive panel with time stopped. Escape
            // again gives up, returns to the menu state and must restore timeScale to 1.
            GameRun.Press(KeyCode.Escape);
            Assert.True(Page<ReBornPanel>().pIsShow);
            Assert.Equal(0f, Time.timeScale);
            GameRun.Press(KeyCode.Escape);
            Assert.IsType<GSMain>(GameStateManager.Instance.pCurrentGS);
            Assert.Equal(1f, Time.timeScale);
        }
    }

    [Fact]
    public void AFinishedPassKeepsItsStarsAndOpensTheNextForTheNextStart()
    {
        using (GameRun run = new GameRun())
        {
            GameRun.StartPass();
            FrameLoop.Run(2f);
            // Placed near the pass end, so the run finishes within 4 s with 2 stars.
            Role.SetPos(new Vector3(118f, 0f, 0f));
            FrameLoop.Run(4f);
            Assert.True(Page<VictoryPanel>().pIsShow);
            Assert.Contains("Stars: UIText, Text(\"2\")", FrameLoop.Dump());

            // After a restart on the same save, pass 0 keeps 2 stars and pass 1 goes from its
            // starting -1 to 0, with curUnlockPass pointing at it.
            run.Restart();
            Assert.Equal(2, DataCenter.Instance.PassData.PassInfo[0]);
            Assert.Equal(0, DataCenter.Instance.PassData.PassInfo[1]);
            Assert.Equal(1, DataCenter.Instance.PassData.curUnlockPass);
        }
    }

    [Fact]
    public void AnEffectEndsAfterItsTime()
    {
        using (new GameRun())
        {
            EffectItem effect = EffectManager.Instance.PlayEffect(Vector3.zero, "40001");
            // Effect 40001 is still shown at 0.5 s and gone by 1.1 s.
            FrameLoop.Run(0.5f);
            Assert.True(effect.gameObject.activeSelf);
            FrameLoop.Run(0.6f);
            Assert.False(effect.gameObject.activeSelf);
        }
    }

    [Fact]
    public void TheGuidesJumpPromptHoldsTheRunUntilTheJumpKey()
    {
        // GameRun(true) stays in the guide instead of switching to the menu. By 4 s the JumpOne
        // prompt shows, and the role must hold still until RightArrow makes the first jump with
        // timeScale at 1.
        using (new GameRun(true))
        {
            Assert.NotNull(Page<EXGuidePanel>());
            FrameLoop.Run(4f);
            Assert.True(Page<EXGuidePanel>().transform.Find("Section/JumpOne").gameObject.activeSelf);
            float x = Role.GetPos().x;
            FrameLoop.Run(0.5f);
            Assert.Equal(x, Role.GetPos().x);
            GameRun.Press(KeyCode.RightArrow);
            Assert.Equal(1, Role.AnimController.JumpCount);
            Assert.Equal(1f, Time.timeScale);
        }
    }
}
