using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏命令
/// </summary>
public static class GameCommand
{
    /// <summary>
    /// Loads the global settings table before any system starts.
    /// </summary>
    public static void GetGameGlobalData()
    {
        GameGlobalData global = SingletonNoMono<GameGlobalData>.Instance;
        foreach (Dictionary<string, string> record in XMLUtil.ReadRecords(GameGlobalData.fileName, false))
        {
            foreach (KeyValuePair<string, string> kv in record)
            {
                XMLUtil.SetValue(global, kv.Key, kv.Value);
            }
        }

        // The config tables are read here too, so every system's Init finds them loaded; the CSV
        // tables read themselves on first use, which RefreshData brings about now.
        ConfigDataT<ShopData>.Load();
        ConfigDataT<PropData>.Load();
        ConfigDataT<RoleData>.Load();
        ConfigDataT<RoleSkill>.Load();
        ConfigDataT<PetData>.Load();
        ConfigDataT<BossData>.Load();
        ConfigDataT<PassData>.Load();
        ConfigDataT<GameModeData>.Load();
        ConfigDataT<GameAtkVerifyData>.Load();
        ConfigDataT<MissionNoEndData>.Load();
        ConfigDataT<SDaysData>.Load();
        ConfigDataT<TaskData>.Load();
        ConfigDataT<SecondActivityData>.Load();
        ConfigDataT<ThirdActivityData>.Load();
        ShopSystemData.Instance.RefreshData();
        SectionData.Instance.RefreshData();
        SceneryGroupData.Instance.RefreshData();

        // The player's data is read last: a new player's defaults come from the tables.
        DataCenter.Instance.LoadConfigData();
    }

    /// <summary>
    /// What one prop of that id brings: its score to the run, and the prop itself.
    /// </summary>
    public static void AddValueByPropID(int propId)
    {
        GameData.Instance.AddScore(ConfigDataT<PropData>.dataMap[propId].getScore);
        PropManager.Instance.PropDetailItem(new PropTotalInfo(propId, Vector3.zero, 1, EnumDataDef.GameOtherInfo.BarInfo));
    }
}
