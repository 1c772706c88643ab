/*
 * Checks the start and shutdown of the systems that GameMain drives, plus the screen effect
 * manager's timing and rotation. Systems reads SystemManager's private mSystemList by reflection,
 * so renaming that field breaks every test here. The first test also asserts after its using
 * block, when disposing the GameRun must have emptied that list and cleared the current state and
 * the effect root.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class StartTests
{
    private static List<SystemBase> Systems()
    {
        // GetField returns null if the name or binding flags stop matching, and GetValue would
        // then throw.
        FieldInfo f = typeof(SystemManager).GetField("mSystemList", BindingFlags.Instance | BindingFlags.NonPublic);
        return (List<SystemBase>)f.GetValue(SystemManager.Instance);
    }

    [Fact]
    public void GameMainStartsEverySystemInOrderRunsFramesAndDestroysThem()
    {
        using (new GameRun())
        {
            // Assert.Equal compares element by element, so an added, removed or reordered system
            // fails.
            string[] order =
            {
                "AudioManager", "RenderTextureManager", "PurchaseManager", "UIManager", "SpawnManager", "RoleService",
                "CameraManager", "EXGuideManager", "CfgCollectorManager", "TutorialManager", "GameSceneManager",
                "GameStateManager", "EnvironmentManager", "ScreenEffectManager", "EffectManager", "HttpRequestManager",
                "QualityHelper", "EnergyManager", "EggsCountdownTime", "InputFeedback",
            };
            Assert.Equal(order, Systems().Select(s => s.GetType().Name));
            Assert.IsType<GSMain>(GameStateManager.Instance.pCurrentGS);
            Assert.Contains("ScreenEffectRoot", FrameLoop.Dump());

            // The systems' update, driven by GameMain, ends an effect after its time.
            ScreenEffectManager.Instance.CreateScreenEffect((uint)E_EFFECTTPYE.INJURY);
            FrameLoop.Run(0.4f);
            Assert.Contains("40046(Clone)", FrameLoop.Dump());
            FrameLoop.Run(0.2f);
            Assert.DoesNotContain("40046(Clone)", FrameLoop.Dump());
        }
        // These checks run after GameRun.Dispose.
        Assert.Empty(Systems());
        Assert.Null(GameStateManager.Instance.pCurrentGS);
        Assert.Null(ScreenEffectManager.Instance.pScreenEffectRoot);
    }

    [Fact]
    public void ScreenEffectsPlayByIdAndTakeTurns()
    {
        using (new GameRun())
        {
            // Id 1 has no effect and gives null, while a known id returns an effect carrying that
            // id.
            Assert.Null(ScreenEffectManager.Instance.CreateScreenEffect(1));
            Assert.Equal((uint)E_EFFECTTPYE.WIN, ScreenEffectManager.Instance.CreateScreenEffect((uint)E_EFFECTTPYE.WIN).pEffectId);

            // The first burst shown is the second one; then the third, then the first.
            ScreenEffectManager.Instance.ShowAmazing();
            Assert.Contains("UI_1004_03(Clone)", FrameLoop.Dump());
            ScreenEffectManager.Instance.ShowAmazing();
            Assert.Contains("UI_1004_04(Clone)", FrameLoop.Dump());
            // Each call replaces the burst before it, so only the newest one appears in the dump.
            Assert.DoesNotContain("UI_1004_01(Clone)", FrameLoop.Dump());
            ScreenEffectManager.Instance.ShowAmazing();
            Assert.Contains("UI_1004_01(Clone)", FrameLoop.Dump());
        }
    }

    [Fact]
    public void OnlyTheSkillEffectRunsWhileTimeStands()
    {
        using (new GameRun())
        {
            ScreenEffectManager.Instance.CreateScreenEffect((uint)E_EFFECTTPYE.SKILL);
            ScreenEffectManager.Instance.CreateScreenEffect((uint)E_EFFECTTPYE.SMOKE);
            // With timeScale at 0, the skill effect must still play out and be gone within 2.6 s
            // of frames, while the smoke effect, frozen, stays on screen.
            Time.timeScale = 0f;
            FrameLoop.Run(2.6f);
            string screen = FrameLoop.Dump();
            Assert.DoesNotContain("40052_pingmu(Clone)", screen);
            Assert.Contains("40020(Clone)", screen);
        }
    }
}
