/*
 * Each test opens a fresh GameRun in a using block and starts play with GameRun.StartPass or a
 * direct state change. It then advances simulated time with FrameLoop.Run or Step and checks what
 * props did to GameData, PlayerData and the scene text from FrameLoop.Dump.
 */
using UnityEngine;
using Xunit;

public class PropTests
{
    private static Role Role
    {
        // Fetched on each access rather than stored, so it gives the role running at that moment.
        get { return RoleService.Instance.GetRunningRole(); }
    }

    [Fact]
    public void GoldTakenOnTheRoadCountsForTheRunAndThePlayerAndLeavesTheRoad()
    {
        using (new GameRun())
        {
            GameRun.StartPass();
            FrameLoop.Run(4f);
            // Three gold pickups are counted for the run, and the player's gold rises by the same
            // 3 to 1003, so gold starts at 1000 here.
            Assert.Equal(3, GameData.Instance.GainPropCtn[PlayerData.GOLD_ID]);
            Assert.Equal(1003, DataCenter.Instance.PlayerData.GoldNum);
            // A substring check on the dump: no 10042 clone entry whose position text begins with
            // 1 may remain on the road.
            Assert.DoesNotContain("10042(Clone) @(1", FrameLoop.Dump());
        }
    }

    [Fact]
    public void AShieldTakesTheNextHitInsteadOfHp()
    {
        using (new GameRun())
        {
            GameRun.StartPass();
            FrameLoop.Run(2f);
            Role.Shield();
            // The shield absorbs this hit, so hp stays at 3 and the shield is spent; the identical
            // second hit then drops hp from 3 to 2.
            Role.TouchObstacle(true, 1);
            Assert.Equal(3, GameData.Instance.CurHp);
            Assert.False(GameData.Instance.IsShield);
            Role.TouchObstacle(true, 1);
            Assert.Equal(2, GameData.Instance.CurHp);
        }
    }

    [Fact]
    public void TheMagnetTakesPropsWithinItsRadiusOnly()
    {
        using (new GameRun())
        {
            GameRun.StartPass();
            FrameLoop.Run(1f);
            // At x 47 the coins at 50 and 52 are 3 and 5 away, and the one at 54 is 7 away.
            Role.SetPos(new Vector3(47f, 0f, 0f));
            Role.Magnet(10005);
            // A single step gives the magnet one frame to act before the role runs on toward the
            // third coin.
            FrameLoop.Step();
            // The coins at 50 and 52 are within 6 of the role; the one at 54 is not yet.
            Assert.Equal(2, GameData.Instance.GainPropCtn[PlayerData.GOLD_ID]);
        }
    }

    [Fact]
    public void FlyingLiftsTheRoleToTheSprintHeightAndLandsItAfterward()
    {
        using (new GameRun())
        {
            // Endless mode is entered directly instead of through StartPass, and D starts the
            // flight.
            GameStateManager.Instance.ChangeGS<GSEndless>();
            FrameLoop.Run(2f);
            GameRun.Press(KeyCode.D);
            FrameLoop.Run(2f);
            // Precision 0 rounds both values to whole numbers, so the height need only match when
            // rounded.
            Assert.Equal(SingletonNoMono<GameGlobalData>.Instance.flySprintHeight, Role.GetPos().y, 0);
            Assert.True(GameData.Instance.DashTime > 0f);
            FrameLoop.Run(4f);
            Assert.Equal(0f, GameData.Instance.DashTime);
            Assert.True(Role.AnimController.IsGrounded);
        }
    }

    [Fact]
    public void ADespawnedItemIsReusedAndThePetRunsBesideTheRole()
    {
        using (new GameRun())
        {
            GameRun.StartPass();
            Transform coin = SpawnManager.Instance.SpawnItem("Test", PlayerData.GOLD_ID);
            SpawnManager.Instance.DespawnItem(coin);
            // Assert.Same checks reference identity, so the second spawn must hand back the very
            // transform that was despawned, not a new one.
            Assert.Same(coin, SpawnManager.Instance.SpawnItem("Test", PlayerData.GOLD_ID));

            FrameLoop.Run(3f);
            Vector3 pet = PetService.Instance.GetRunningPet().transform.position;
            // The pet must trail the role by 0 to 1.5 on x and sit at z -2.6 to one decimal place.
            Assert.InRange(Role.GetPos().x - pet.x, 0f, 1.5f);
            Assert.Equal(-2.6f, pet.z, 1);
        }
    }
}
