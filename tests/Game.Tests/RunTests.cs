/*
 * Checks the role's running, jumping, attacking and falling, the building of road sections, and
 * endless task counting. State pulls the role's animator state name out of FrameLoop.Dump with a
 * regex, and StatesUntilRunning builds on it to record each change of state frame by frame. Both
 * need a started GameRun. The endless tests switch to GSEndless directly, and the last test calls
 * EndlessTaskManager without running any frames.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RunTests
{
    private static Role Role
    {
        get { return RoleService.Instance.GetRunningRole(); }
    }

    // The role's animator state, as the dump shows it.
    private static string State()
    {
        // Group 1 is the word inside Animator(...) on the same dump line as the 1101 clone; [^\n]*
        // keeps the match from running onto another line.
        return Regex.Match(FrameLoop.Dump(), @"1101\(Clone\)[^\n]*Animator\((\w+)\)").Groups[1].Value;
    }

    // The animator states that follow, one entry a change, until the role runs again.
    private static List<string> StatesUntilRunning()
    {
        List<string> states = new List<string>();
        // Stops once the last recorded state is run, or after 300 frames so a role that never runs
        // again cannot hang the test. While the list is empty the loop always steps, so the result
        // has at least one entry, e.g. atk1, atk1back, run after an attack.
        for (int i = 0; i < 300 && (states.Count == 0 || states[states.Count - 1] != "run"); i++)
        {
            FrameLoop.Step();
            string state = State();
            // Only a change from the last entry is added, so a state held for many frames appears
            // once.
            if (states.Count == 0 || states[states.Count - 1] != state)
            {
                states.Add(state);
            }
        }
        return states;
    }

    [Fact]
    public void TheRoleStandsRunsJumpsOnceAndTwiceAndAttacksAsTheControllerFileLeadsIt()
    {
        using (new GameRun())
        {
            GameRun.StartPass();
            Assert.IsType<GSGame>(GameStateManager.Instance.pCurrentGS);
            FrameLoop.Run(1f);
            // After 1 s the role is grounded near x 0; after 1.5 s more it is between 6 and 10, so
            // it runs forward with no input.
            Assert.True(Role.AnimController.IsGrounded);
            Assert.Equal(0f, Role.GetPos().x, 1);
            FrameLoop.Run(1.5f);
            Assert.InRange(Role.GetPos().x, 6f, 10f);
            Assert.Equal("run", State());

            GameRun.Press(KeyCode.RightArrow);
            float top = 0f;
            // Seeded right after the press. The expected list below starts with rise1, so the
            // press itself must already have changed the dumped state, or the loop condition would
            // end the loop at once.
            List<string> states = new List<string> { State() };
            for (int i = 0; i < 120 && states[states.Count - 1] != "run"; i++)
            {
                FrameLoop.Step();
                // Tracks the highest y reached during the jump, which must exceed 1.5.
                top = Mathf.Max(top, Role.GetPos().y);
                if (State() != states[states.Count - 1])
                {
                    states.Add(State());
                }
                // While the animator shows peak1, the role's own state must agree.
                if (State() == "peak1")
                {
                    Assert.Equal(EnumDataDef.AnimState.Peak1, Role.pCurAnimState);
                }
            }
            Assert.Equal(new[] { "rise1", "peak1", "drop1", "Land1", "run" }, states);
            Assert.True(top > 1.5f);
            // The role lands back at y 0 to two decimals.
            Assert.Equal(0f, Role.GetPos().y, 2);

            // A blended transition enters the next state before the one it leaves exits.
            AnimatorCallBack callBack = new AnimatorCallBack();
            // The callbacks are invoked by hand with a null animator. Entering drop1 sets Drop1,
            // and the later exit of peak1 must leave it at Drop1.
            callBack.OnStateEnter(null, new AnimatorStateInfo("drop1", 0f), 0);
            callBack.OnStateExit(null, new AnimatorStateInfo("peak1", 1f), 0);
            Assert.Equal(EnumDataDef.AnimState.Drop1, Role.pCurAnimState);
            callBack.OnStateExit(null, new AnimatorStateInfo("drop1", 1f), 0);

            GameRun.Press(KeyCode.RightArrow);
            FrameLoop.Run(0.2f);
            // A second press 0.2 s into the first jump makes a double jump, so JumpCount is 2; it
            // returns to 0 once the role runs again.
            GameRun.Press(KeyCode.RightArrow);
            Assert.Equal(2, Role.AnimController.JumpCount);
            Assert.Contains("drop2back", StatesUntilRunning());
            Assert.Equal(0, Role.AnimController.JumpCount);

            GameRun.Press(KeyCode.LeftArrow);
            // The role state becomes Attack1 right after the press, before any frame is stepped.
            Assert.Equal(EnumDataDef.AnimState.Attack1, Role.pCurAnimState);
            Assert.Equal(new[] { "atk1", "atk1back", "run" }, StatesUntilRunning());
        }
    }

    [Fact]
    public void FallingOffTheRoadCostsHpAndPutsTheRoleBackUntilTheLastEndsTheRun()
    {
        using (new GameRun())
        {
            GameRun.StartPass();
            FrameLoop.Run(2f);
            // Into the gap of the third section's road (x 98 to 102).
            Role.SetPos(new Vector3(99f, 0.5f, 0f));
            // Within 1.5 s the fall costs hp, down to 2, without losing; a second later the role
            // is back on the ground past x 102, the far end of the gap.
            FrameLoop.Run(1.5f);
            Assert.Equal(2, GameData.Instance.CurHp);
            Assert.False(GameData.Instance.IsLose);
            FrameLoop.Run(1f);
            Assert.True(Role.AnimController.IsGrounded);
            Assert.True(Role.GetPos().x > 102f);

            // With 1 hp left, the same fall at x 100 ends the run with HpLessDead instead of
            // putting the role back.
            GameData.Instance.CurHp = 1;
            Role.SetPos(new Vector3(100f, 0.5f, 0f));
            FrameLoop.Run(1.5f);
            Assert.True(GameData.Instance.IsLose);
            Assert.Equal(EnumDataDef.DeadType.HpLessDead, GameData.Instance.DeadType);
        }
    }

    [Fact]
    public void ASectionRowBecomesRoadAndItemsAtTheirPlacesAndOffsets()
    {
        using (new GameRun())
        {
            GameRun.StartPass();
            // Right after StartPass the pass's road already ends at x 120.
            Assert.Equal(120f, CreateSectionManager.Instance.pEndX, 1);
            Transform section2 = null;
            foreach (GameObject go in FrameLoop.SceneObjects())
            {
                // If several objects are named Section2, the last one found wins.
                section2 = go.name == "Section2" ? go.transform : section2;
            }
            List<Vector3> coins = new List<Vector3>();
            // Enumerating a Transform yields its direct children in sibling order, and the coins
            // are compared in that order.
            foreach (Transform child in section2)
            {
                if (child.name.StartsWith("10042"))
                {
                    coins.Add(child.position);
                }
            }
            // These are the x 50, 52 and 54 coins that the magnet test in PropTests depends on.
            Assert.Equal(new[] { new Vector3(50f, 2f, 0f), new Vector3(52f, 1f, 0f), new Vector3(54f, 1.5f, 0f) }, coins);
        }
    }

    [Fact]
    public void TheEndlessRoadGrowsAheadOfTheRole()
    {
        using (new GameRun())
        {
            GameStateManager.Instance.ChangeGS<GSEndless>();
            // Enough hp for the obstacles of the random sections.
            GameData.Instance.CurHp = 100;
            FrameLoop.Run(14f);
            Assert.True(Role.GetPos().x > 80f);
            // The road must extend at least 80 beyond the role; for example, a role at 90 needs
            // pEndX of 170 or more.
            Assert.True(CreateEndlessSectionManager.Instance.pEndX - Role.GetPos().x >= 80f);
        }
    }

    [Fact]
    public void TheRunningEndlessTaskCountsItsKindAndHandsOnWhenDone()
    {
        using (new GameRun())
        {
            PlayerData player = DataCenter.Instance.PlayerData;
            // A MagnetCnt message is not counted, so the running task is a MonsterKill one, and 4
            // kills bring its count to 4.
            EndlessTaskManager.Instance.SendTaskMsg(EnumDataDef.EndlessTaskType.MagnetCnt, 5);
            Assert.Equal(0, player.CurEndlessTaskCnt);
            EndlessTaskManager.Instance.SendTaskMsg(EnumDataDef.EndlessTaskType.MonsterKill, 4);
            Assert.Equal(4, player.CurEndlessTaskCnt);
            // 6 more kills complete task 1, which is marked 2. Task 2 becomes current with state
            // 1, and its count starts at 0 with nothing carried over.
            EndlessTaskManager.Instance.SendTaskMsg(EnumDataDef.EndlessTaskType.MonsterKill, 6);
            Assert.Equal(2, player.EndlessState[1]);
            Assert.Equal(2, player.curEndlessTaskID);
            Assert.Equal(1, player.EndlessState[2]);
            Assert.Equal(0, player.CurEndlessTaskCnt);
        }
    }
}
