/*
 * Checks the player's saved data through DataCenter: the defaults of a new save, changes that
 * survive saving and a reload, the daily flag cleans, spending rules, and which binding watchers
 * hear each kind of change. Each test runs on its own GameRun, so its save folder starts empty.
 */
using System.Collections.Generic;
using Xunit;

public class PlayerDataTests
{
    private const int PROP_ID = 11031;
    private const int ROLE_ID = 5101;
    private const int PET_ID = 50003;

    [Fact]
    public void ANewPlayerStartsWithTheFirstRolePetAndPassAndWithSound()
    {
        using (new GameRun())
        {
            DataCenter data = DataCenter.Instance;
            // The expected new save has role 5101 locked and the current pet as its only pet. Pass
            // 0 is open with 0 stars and pass 1 locked at -1, control flags 0 and 1 are set, the
            // endless task is at state 1, and prop 11031 has a zero entry.
            Assert.True(data.RoleDataHandle.CheckRoleUnlock(data.RoleDataHandle.curRoleID));
            Assert.False(data.RoleDataHandle.CheckRoleUnlock(ROLE_ID));
            Assert.Equal(new[] { data.PetDataHandle.curPetId }, data.PetDataHandle.UnlockPets);
            Assert.Equal(new List<int> { 0, -1 }, data.PassData.PassInfo);
            Assert.True(data.PlayerData.GameCtlStateCheck(0U) && data.PlayerData.GameCtlStateCheck(1U));
            Assert.Equal(1, data.PlayerData.EndlessState[data.PlayerData.curEndlessTaskID]);
            Assert.Equal(0, data.PlayerData.PropDataInfo[PROP_ID]);
        }
    }

    [Fact]
    public void ChangesSurviveSavingAndAFreshLoad()
    {
        using (new GameRun())
        {
            PlayerData player = DataCenter.Instance.PlayerData;
            // AllAdd routes by id: the diamond id adds to Credit, 11031 to props, 5101 unlocks a
            // role and 50003 a pet.
            player.AddGold(50);
            player.AllAdd(PlayerData.DIAMOND_ID, 7);
            player.AllAdd(PROP_ID, 2);
            player.AllAdd(ROLE_ID, 1);
            player.AllAdd(PET_ID, 1);
            player.GoodsIDList.Add(31);
            player.DailyStateAdd(3);
            // Clears control flag 0; after the reload flag 0 reads cleared while flag 1 stays set.
            player.GameCtlStateMin(0U);
            player.SaveConfigData();
            // Pass data is changed in place and then assigned back to the PassData property; the
            // reload expects 3 stars on pass 0.
            DataCenter.Instance.PassData.PassInfo[0] = 3;
            DataCenter.Instance.PassData = DataCenter.Instance.PassData;

            // LoadConfigData replaces PlayerData, so the reference is fetched again. Gold 1000
            // plus 50 gives 1050.
            DataCenter.Instance.LoadConfigData();
            player = DataCenter.Instance.PlayerData;
            Assert.Equal(1050, player.GoldNum);
            Assert.Equal(7, player.Credit);
            Assert.Equal(2, player.PropDataInfo[PROP_ID]);
            Assert.True(DataCenter.Instance.RoleDataHandle.CheckRoleUnlock(ROLE_ID));
            Assert.Contains(PET_ID, DataCenter.Instance.PetDataHandle.UnlockPets);
            Assert.Equal(31, player.GoodsIDList[player.GoodsIDList.Count - 1]);
            Assert.True(player.DailyStateCheck(3));
            Assert.False(player.GameCtlStateCheck(0U));
            Assert.True(player.GameCtlStateCheck(1U));
            Assert.Equal(3, DataCenter.Instance.PassData.PassInfo[0]);
            // After the reload, all guide steps are expected finished.
            Assert.True(EXGuideManager.Instance.IsAllFinish());
        }
    }

    [Fact]
    public void DailyCleansClearTodayOrTheWholeWeek()
    {
        using (new GameRun())
        {
            PlayerData player = DataCenter.Instance.PlayerData;
            // DailyFlagClean clears bit 8, today's flag, and keeps the week bits 0, 6 and 7.
            // DailySevenClean then clears those week bits and leaves bit 8.
            foreach (int bit in new[] { 0, 6, 7, 8 })
            {
                player.DailyStateAdd(bit);
            }
            player.DailyFlagClean();
            Assert.False(player.DailyStateCheck(8));
            Assert.True(player.DailyStateCheck(0) && player.DailyStateCheck(6) && player.DailyStateCheck(7));
            player.DailyStateAdd(8);
            player.DailySevenClean();
            Assert.False(player.DailyStateCheck(0) || player.DailyStateCheck(6) || player.DailyStateCheck(7));
            Assert.True(player.DailyStateCheck(8));
        }
    }

    [Fact]
    public void SpendingNeedsEnoughAndNothingCostsNothing()
    {
        using (new GameRun())
        {
            PlayerData player = DataCenter.Instance.PlayerData;
            player.AllAdd(PROP_ID, 2);
            // Spending 3 of 2 fails and leaves the count at 2, as the following exact spend of 2
            // to 0 shows. Id 0 succeeds even for 100.
            Assert.False(player.MinusProp(PROP_ID, 3));
            Assert.True(player.MinusProp(PROP_ID, 2));
            Assert.Equal(0, player.PropDataInfo[PROP_ID]);
            Assert.True(player.MinusProp(0, 100));
        }
    }

    [Fact]
    public void WatchersOfTheChangedKindAreTold()
    {
        using (new GameRun())
        {
            List<BindingDataBase.ClassType> told = new List<BindingDataBase.ClassType>();
            Dictionary<BindingDataBase.ClassType, CyMessageDelegate<object>> watchers = new Dictionary<BindingDataBase.ClassType, CyMessageDelegate<object>>();
            foreach (BindingDataBase.ClassType type in new[] { BindingDataBase.ClassType.PlayeData, BindingDataBase.ClassType.BagData, BindingDataBase.ClassType.RoleDataHandle, BindingDataBase.ClassType.PetDataHandle })
            {
                BindingDataBase.ClassType t = type;
                watchers[t] = o => told.Add(t);
                BindingWatcher.Instance.Watch(t, watchers[t]);
            }
            PlayerData player = DataCenter.Instance.PlayerData;
            // Each change tells exactly its own kind, in this order: gold tells the player data, a
            // prop the bag, a role the role handle and a pet the pet handle.
            player.AddGold(1);
            player.AllAdd(PROP_ID, 1);
            player.AllAdd(ROLE_ID, 1);
            player.AllAdd(PET_ID, 1);
            // Watchers are removed because BindingWatcher is a singleton shared with other tests.
            foreach (KeyValuePair<BindingDataBase.ClassType, CyMessageDelegate<object>> w in watchers)
            {
                BindingWatcher.Instance.UnWatch(w.Key, w.Value);
            }
            Assert.Equal(new[] { BindingDataBase.ClassType.PlayeData, BindingDataBase.ClassType.BagData, BindingDataBase.ClassType.RoleDataHandle, BindingDataBase.ClassType.PetDataHandle }, told);
        }
    }
}
