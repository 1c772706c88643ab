/*
 * Holds the player's saved data in a single SaveFile object that is serialized whole as JSON to
 * PlayerData.json under persistentDataPath. LoadConfigData reads or creates it and pads its
 * collections to match the loaded tables, so the tables must be loaded first. Each store's setter
 * writes the whole file and then raises a binding update for its class type. IsBossComeUp is
 * raised the same way but is not part of the file.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// 玩家数据中心: the player's data, read from the save file at start and written by
/// SaveConfigData. Assigning a store saves it and announces the change.
/// </summary>
public class DataCenter
{
    private const string SAVE_FILE = "PlayerData.json";
    private const int NEW_PLAYER_GOLD = 1000;

    private static readonly DataCenter mInstance = new DataCenter();

    /// <summary>
    /// Replaced on load; the store getters return objects inside it, so changes made through them
    /// are written at the next Save.
    /// </summary>
    private SaveFile mData = new SaveFile();
    private bool mIsBossComeUp;

    private class SaveFile
    {
        public PlayerData PlayerData = new PlayerData();
        public RoleDataHandle RoleDataHandle = new RoleDataHandle();
        public PetDataHandle PetDataHandle = new PetDataHandle();
        public PassDataHandle PassData = new PassDataHandle();
    }

    public static DataCenter Instance
    {
        get
        {
            return mInstance;
        }
    }

    public PlayerData PlayerData
    {
        get
        {
            return mData.PlayerData;
        }
        set
        {
            mData.PlayerData = value;
            Changed(BindingDataBase.ClassType.PlayeData, value);
        }
    }

    public RoleDataHandle RoleDataHandle
    {
        get
        {
            return mData.RoleDataHandle;
        }
        set
        {
            mData.RoleDataHandle = value;
            Changed(BindingDataBase.ClassType.RoleDataHandle, value);
        }
    }

    public PetDataHandle PetDataHandle
    {
        get
        {
            return mData.PetDataHandle;
        }
        set
        {
            mData.PetDataHandle = value;
            Changed(BindingDataBase.ClassType.PetDataHandle, value);
        }
    }

    public PassDataHandle PassData
    {
        get
        {
            return mData.PassData;
        }
        set
        {
            mData.PassData = value;
            Changed(BindingDataBase.ClassType.PassData, value);
        }
    }

    public bool IsBossComeUp
    {
        get
        {
            return mIsBossComeUp;
        }
        set
        {
            mIsBossComeUp = value;
            // This flag is not part of SaveFile, so it is never written, and LoadConfigData resets
            // it to false.
            new BindingDataBase().UpdateProperty(BindingDataBase.ClassType.BossComeUp, value);
        }
    }

    private static string SavePath
    {
        get
        {
            return Path.Combine(Application.persistentDataPath, SAVE_FILE);
        }
    }

    private void Changed(BindingDataBase.ClassType type, object value)
    {
        // Writes the whole file before listeners hear of the change.
        Save();
        new BindingDataBase().UpdateProperty(type, value);
    }

    /// <summary>
    /// Reads the save file, or makes a new player; either way every id the tables hold gets its
    /// slot.
    /// </summary>
    public void LoadConfigData()
    {
        bool isNew = !File.Exists(SavePath);
        // Newtonsoft builds SaveFile with its constructor, so a store missing from the JSON keeps
        // the new object from its initializer.
        mData = isNew ? new SaveFile() : JsonConvert.DeserializeObject<SaveFile>(File.ReadAllText(SavePath));
        mIsBossComeUp = false;
        // Both switches are recomputed on every load from GameCtlStateCheck, rather than taken as
        // stored.
        mData.PlayerData.IsMusicOpen = mData.PlayerData.GameCtlStateCheck(0U);
        mData.PlayerData.IsSoundOpen = mData.PlayerData.GameCtlStateCheck(1U);

        // Existing counts are kept; only ids new to the tables are added, at 0.
        foreach (int id in ConfigDataT<PropData>.dataMap.Keys)
        {
            if (!mData.PlayerData.PropDataInfo.ContainsKey(id))
            {
                mData.PlayerData.PropDataInfo.Add(id, 0);
            }
        }
        foreach (int id in ConfigDataT<MissionNoEndData>.dataMap.Keys)
        {
            if (!mData.PlayerData.EndlessState.ContainsKey(id))
            {
                mData.PlayerData.EndlessState.Add(id, 0);
            }
        }
        List<int> passIds = new List<int>(ConfigDataT<PassData>.dataMap.Keys);
        // Never shortened. A save holding 3 entries, loaded when 5 passes exist, gets two entries
        // of -1 appended.
        while (mData.PassData.PassInfo.Count < passIds.Count)
        {
            mData.PassData.PassInfo.Add(-1);
        }

        if (isNew)
        {
            // A new player has the first role and pet, the first pass open, the first endless
            // task running, a starting purse and every shop item on offer.
            mData.PlayerData.PropDataInfo[PlayerData.GOLD_ID] = NEW_PLAYER_GOLD;
            // The shop ids are added only for a new player; an existing save keeps its own list.
            mData.PlayerData.GoodsIDList.AddRange(ConfigDataT<ShopData>.dataMap.Keys);
            mData.RoleDataHandle.curRoleID = First(ConfigDataT<RoleData>.dataMap.Keys);
            mData.RoleDataHandle.UnlockRoles.Add(mData.RoleDataHandle.curRoleID);
            mData.PetDataHandle.curPetId = First(ConfigDataT<PetData>.dataMap.Keys);
            mData.PetDataHandle.UnlockPets.Add(mData.PetDataHandle.curPetId);
            // Needs at least one pass row, since passIds[0] is read; the first pass is entry 0 and
            // both current pass ids.
            mData.PassData.PassInfo[0] = 0;
            mData.PassData.curGamePass = passIds[0];
            mData.PassData.curUnlockPass = passIds[0];
            mData.PlayerData.curEndlessTaskID = First(ConfigDataT<MissionNoEndData>.dataMap.Keys);
            mData.PlayerData.EndlessState[mData.PlayerData.curEndlessTaskID] = 1;
            Save();
        }
    }

    /// <summary>
    /// Gives the first key in the dictionary's enumeration order, or 0 when the table is empty.
    /// </summary>
    private static int First(IEnumerable<int> ids)
    {
        foreach (int id in ids)
        {
            return id;
        }
        return 0;
    }

    public void Save()
    {
        // Replaces the file with indented JSON of the whole SaveFile.
        File.WriteAllText(SavePath, JsonConvert.SerializeObject(mData, Formatting.Indented));
    }
}
