using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// 玩家数据: currencies and props, bought goods, the daily and game-control state bits, the
/// endless task and the scores. Every change is announced through BindingDataBase.
/// </summary>
public class PlayerData
{
    public const int DIAMOND_ID = 10041;
    public const int GOLD_ID = 10042;

    /// <summary>
    /// 道具数量, by item id; gold and diamonds are items too.
    /// </summary>
    public Dictionary<int, int> PropDataInfo = new Dictionary<int, int>();
    public List<int> GoodsIDList = new List<int>();
    /// <summary>
    /// One slot a special pack: 1 while it waits to be claimed.
    /// </summary>
    public int[] SpecialPacks = new int[32];
    /// <summary>
    /// One slot a guide group: 0 until that guide has been shown.
    /// </summary>
    public int[] GuideGroup = new int[4];

    /// <summary>
    /// Bits 0 to 6: the seven days claimed; 7: the seventh claimed; 8: today's reward claimed.
    /// </summary>
    public uint DailyState;
    /// <summary>
    /// Bit 0: music on; bit 1: sound on.
    /// </summary>
    public uint GameCtlState = 3U;
    /// <summary>
    /// The settings in force, taken from GameCtlState at load and when the settings apply them.
    /// </summary>
    [JsonIgnore]
    public bool IsMusicOpen = true;
    [JsonIgnore]
    public bool IsSoundOpen = true;

    public int curEndlessTaskID;
    public int CurEndlessTaskCnt;
    /// <summary>
    /// 无尽任务状态, by task id: 0 locked, 1 running, 2 done, 3 reward taken.
    /// </summary>
    public Dictionary<int, int> EndlessState = new Dictionary<int, int>();

    public int HistoryHighScore;
    public int WeeklyHighScore;
    public int GameYear;
    public int GameDay;
    public DateTime WOPackTime;
    public DateTime WOSilentTime;
    public int DropC_Act;
    public int Random_Act = 1;

    /// <summary>
    /// Where UI sounds play; set by the UI, not saved.
    /// </summary>
    [JsonIgnore]
    public Transform UICameraTrans;

    [JsonIgnore]
    public int GoldNum
    {
        get
        {
            return PropDataInfo.GetValueOrDefault(GOLD_ID);
        }
    }

    [JsonIgnore]
    public int Credit
    {
        get
        {
            return PropDataInfo.GetValueOrDefault(DIAMOND_ID);
        }
    }

    public void AddGold(int gold)
    {
        AllAdd(GOLD_ID, gold);
    }

    /// <summary>
    /// Adds an item of any kind: a role or pet id unlocks it, any other id adds to the props.
    /// </summary>
    public void AllAdd(int id, int count)
    {
        if (ConfigDataT<RoleData>.dataMap.ContainsKey(id))
        {
            DataCenter.Instance.RoleDataHandle.UnlockRole(id);
        }
        else if (ConfigDataT<PetData>.dataMap.ContainsKey(id))
        {
            DataCenter.Instance.PetDataHandle.UnlockPet(id);
        }
        else
        {
            PropDataInfo[id] = PropDataInfo.GetValueOrDefault(id) + count;
            PropChanged(id);
        }
    }

    /// <summary>
    /// Spends count of the item when there are that many; item 0 costs nothing.
    /// </summary>
    public bool MinusProp(int id, int count)
    {
        if (id == 0)
        {
            return true;
        }
        int have = PropDataInfo.GetValueOrDefault(id);
        if (have < count)
        {
            return false;
        }
        PropDataInfo[id] = have - count;
        PropChanged(id);
        return true;
    }

    /// <summary>
    /// Gold and diamonds are announced as player data, other props as the bag; either is saved.
    /// </summary>
    private void PropChanged(int id)
    {
        bool currency = id == GOLD_ID || id == DIAMOND_ID;
        Announce(currency ? BindingDataBase.ClassType.PlayeData : BindingDataBase.ClassType.BagData);
        SaveConfigData();
    }

    private void Announce(BindingDataBase.ClassType type)
    {
        new BindingDataBase().UpdateProperty(type, this);
    }

    public void DailyStateAdd(int bit)
    {
        DailyState |= 1U << bit;
        Announce(BindingDataBase.ClassType.PlayeData);
    }

    public bool DailyStateCheck(int bit)
    {
        return (DailyState & (1U << bit)) != 0;
    }

    /// <summary>
    /// A new day: today's reward may be claimed again.
    /// </summary>
    public void DailyFlagClean()
    {
        DailyState &= ~(1U << 8);
        Announce(BindingDataBase.ClassType.PlayeData);
    }

    /// <summary>
    /// A new week: the seven days start over.
    /// </summary>
    public void DailySevenClean()
    {
        DailyState &= ~0xFFU;
        Announce(BindingDataBase.ClassType.PlayeData);
    }

    public void GameCtlStateAdd(uint bit)
    {
        GameCtlState |= 1U << (int)bit;
        Announce(BindingDataBase.ClassType.PlayeData);
        SaveConfigData();
    }

    public void GameCtlStateMin(uint bit)
    {
        GameCtlState &= ~(1U << (int)bit);
        Announce(BindingDataBase.ClassType.PlayeData);
        SaveConfigData();
    }

    public bool GameCtlStateCheck(uint bit)
    {
        return (GameCtlState & (1U << (int)bit)) != 0;
    }

    public void SaveConfigData()
    {
        DataCenter.Instance.Save();
    }
}
