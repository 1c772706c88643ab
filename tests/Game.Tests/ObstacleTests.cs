/*
 * Plays the first pass with the role placed at chosen x positions ahead of its obstacles. It
 * checks hp, kill counts, the stab's animation, range kills of monsters, and the full boss fight
 * reached from the battle-space prop. RunFrom enters the pass from the menu, waits until the role
 * is running and then moves it, so each test starts a few units before the obstacle in question.
 * Scene state is read from FrameLoop.Dump lines and FrameLoop.SceneObjects.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ObstacleTests
{
    // On the first pass's road: the road block at 56, the shield at 64, the monster at 67, the
    // ground stab at 74 behind its zone (69 to 71), the battle-space prop up at 79.
    private static Role Role
    {
        get { return RoleService.Instance.GetRunningRole(); }
    }

    // From the menu into the first pass; once the role runs, it is put at x on the road.
    private static void RunFrom(float x)
    {
        GameRun.Press(KeyCode.DownArrow);
        GameRun.Press(KeyCode.Return);
        GameRun.Press(KeyCode.Return);
        // 2 s is past the 1.5 s at which the role starts running, so SetPos moves a running role.
        FrameLoop.Run(2f);
        Role.SetPos(new Vector3(x, 0f, 0f));
    }

    private static GameObject Find(string name)
    {
        foreach (GameObject go in FrameLoop.SceneObjects())
        {
            // Deactivated objects are skipped, so a removed obstacle makes Find return null.
            if (go.name == name && go.activeInHierarchy)
            {
                return go;
            }
        }
        return null;
    }

    [Fact]
    public void RunningIntoTheRoadBlockCostsHpAndNoAttackBreaksIt()
    {
        using (new GameRun())
        {
            // From 52.5 the role reaches the road block at 56. LeftArrow does not break it, so hp
            // drops from 3 to 2 and no kill is counted.
            RunFrom(52.5f);
            Assert.Contains("20001(Clone) @(56.0, 0.0, 0.0): RoadBlock", FrameLoop.Dump());
            Assert.Contains("20021(Clone) @(67.0, 0.0, 0.0): HorizontalMonster", FrameLoop.Dump());
            GameRun.Press(KeyCode.LeftArrow);
            FrameLoop.Run(1f);
            Assert.Equal(2, GameData.Instance.CurHp);
            Assert.Equal(0, GameData.Instance.KillObstacle);
        }
    }

    [Fact]
    public void AShieldTakesTheRoadBlocksHitAndKnocksItAway()
    {
        using (new GameRun())
        {
            // With the shield raised just before the block, hp stays 3, the shield is used up and
            // the block counts as one kill.
            RunFrom(53f);
            Role.Shield();
            FrameLoop.Run(0.5f);
            Assert.Equal(3, GameData.Instance.CurHp);
            Assert.False(GameData.Instance.IsShield);
            Assert.Equal(1, GameData.Instance.KillObstacle);
        }
    }

    [Fact]
    public void TheStabSpringsWhenTheRoleEntersItsZoneAndHurtsWhenReached()
    {
        using (new GameRun())
        {
            // 68 is just short of the stab's zone. Within 0.3 s the role enters it and the
            // animation starts with the collider still off, and hp falls only once the stab itself
            // is reached.
            RunFrom(68f);
            Assert.Matches(@"20011\(Clone\)[^\n]*Animation\(stopped\)", FrameLoop.Dump());
            FrameLoop.Run(0.3f);
            Assert.False(Find("20011(Clone)").transform.Find("Collider").gameObject.activeSelf);
            Assert.Matches(@"20011\(Clone\)[^\n]*Animation\(default playing\)", FrameLoop.Dump());
            Assert.Equal(3, GameData.Instance.CurHp);
            FrameLoop.Run(1f);
            Assert.Equal(2, GameData.Instance.CurHp);
        }
    }

    [Fact]
    public void AnAttackBeforeTheStabKnocksItOffTheRoad()
    {
        using (new GameRun())
        {
            // From 71 the attack reaches the stab before contact: one kill, no hp lost, and a
            // second later the object is gone.
            RunFrom(71f);
            GameRun.Press(KeyCode.LeftArrow);
            FrameLoop.Run(1f);
            Assert.Equal(1, GameData.Instance.KillObstacle);
            Assert.Equal(3, GameData.Instance.CurHp);
            FrameLoop.Run(1f);
            Assert.Null(Find("20011(Clone)"));
        }
    }

    [Fact]
    public void KillRangeMonsterKillsTheMonstersWithinRangeOnly()
    {
        using (new GameRun())
        {
            RunFrom(60f);
            MonsterBase monster = Find("20021(Clone)").GetComponent<MonsterBase>();
            // A range of 6 leaves the monster active, while 8 kills it. The kill counter and
            // deactivation follow within 2 s.
            CreateSectionManager.Instance.pMonsterManager.KillRangeMonster(6f);
            Assert.True(monster.pIsActive);
            CreateSectionManager.Instance.pMonsterManager.KillRangeMonster(8f);
            Assert.False(monster.pIsActive);
            FrameLoop.Run(2f);
            Assert.Equal(1, GameData.Instance.KillMasterNum);
            Assert.False(monster.gameObject.activeSelf);
        }
    }

    [Fact]
    public void TheBattleSpacePropLeadsToTheBossThatRunsItsTablesUntilAttacksBeatItAndTheRunGoesOn()
    {
        using (new GameRun())
        {
            RunFrom(60f);
            // Kept to check at the end that the same pass state resumes after the boss.
            GSGame run = (GSGame)GameStateManager.Instance.pCurrentGS;
            // Up at the battle-space prop, as a jump takes it.
            Role.SetPos(new Vector3(78.5f, 2.5f, 0f));
            FrameLoop.Step();
            // Touching the prop switches to GSG2B at once and, 1.6 s later, to GSBattleSpace.
            Assert.IsType<GSG2B>(GameStateManager.Instance.pCurrentGS);
            FrameLoop.Run(1.6f);
            Assert.IsType<GSBattleSpace>(GameStateManager.Instance.pCurrentGS);
            // Hp is raised so the boss's attacks cannot end the run within the loop's frame limit.
            GameData.Instance.CurHp = 20;

            List<int> bossHp = new List<int>();
            CyMessageDelegate<object> bar = ev =>
            {
                PropTotalInfo info = (PropTotalInfo)ev;
                // 3100 carries the boss hp value, and 3101 is logged as -1 so its place in the
                // sequence can be checked.
                if (info.mPropId == 3100 || info.mPropId == 3101)
                {
                    bossHp.Add(info.mPropId == 3101 ? -1 : info.mValue);
                }
            };
            SingletonNoMono<MessageCenter>.Instance.AddListener("PlayerProperty", bar);
            List<string> states = new List<string>();
            // Attack is pressed every 48 frames while the battle space lasts, for at most 3600
            // frames.
            for (int i = 0; i < 3600 && GameStateManager.Instance.pCurrentGS is GSBattleSpace; i++)
            {
                if (i % 48 == 0)
                {
                    Input.Press(KeyCode.LeftArrow);
                }
                FrameLoop.Step();
                // The boss object's current animation name is read from the dump, and only changes
                // are recorded, so states lists its phases in order.
                string state = Regex.Match(FrameLoop.Dump(), @"30001\(Clone\)[^\n]*Animation\((\w+)").Groups[1].Value;
                if (state != "" && (states.Count == 0 || states[states.Count - 1] != state))
                {
                    states.Add(state);
                }
            }
            // Removed because MessageCenter is shared with other tests.
            SingletonNoMono<MessageCenter>.Instance.RemoveListener("PlayerProperty", bar);

            // Enter runs in, Stand stops and stands, Attack runs and strikes.
            Assert.True(states.IndexOf("run") < states.IndexOf("stand") && states.IndexOf("stand") < states.IndexOf("atk"));
            Assert.Contains("sneer", states);
            Assert.True(DataCenter.Instance.IsBossComeUp);
            // Two hits of 5; the second turns the boss to its dead logic (-1 here), then shows 0.
            Assert.Equal(new[] { 5, -1, 0 }, bossHp.GetRange(0, 3));
            // After the fight comes GSB2G. 1.6 s later the original pass state resumes with its
            // end at x 120, and the role, between 78 and 80, runs on.
            Assert.IsType<GSB2G>(GameStateManager.Instance.pCurrentGS);
            FrameLoop.Run(1.6f);
            Assert.Same(run, GameStateManager.Instance.pCurrentGS);
            Assert.Equal(120f, CreateSectionManager.Instance.pEndX, 1);
            float x = Role.GetPos().x;
            Assert.InRange(x, 78f, 80f);
            FrameLoop.Run(0.5f);
            Assert.True(Role.GetPos().x > x + 2f);
        }
    }
}
