/*
 * Data rows for each boss phase, plus a generic reader that indexes a JSON table of rows by id.
 * Every row carries a duration, a resetTime, a startPos and a logicList of follow-on candidates.
 * Each phase class reads these in OnLogicInit and rolls its successor from logicList. The
 * phase-specific subclasses add attack actions, entry keyframes, taunt distance or death effect
 * settings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// A candidate for the next phase. logicType is cast to EBossLogicType. The candidate wins when
/// probabilityStart &lt;= roll &lt;= probabilityEnd. Phases take the first match in list order, so
/// overlapping ranges favour earlier rows. For example, 0–499999 and 500000–999999 split the roll
/// evenly.
/// </summary>
public class FollowingOnLogic
{
    public int logicType;
    public int logicId;
    public int probabilityStart;
    public int probabilityEnd;
}

public class BossLogicDataBase
{
    public int id;
    public float duration;
    public float resetTime;
    public Vector3 startPos;

    public List<FollowingOnLogic> logicList;
}

#region Taunt
public class BL_TauntData : BossLogicDataBase
{
    /// <summary>
    /// Horizontal distance to the running role within which BL_Taunt stops approaching and taunts.
    /// </summary>
    public float tauntDistance;
}
#endregion Taunt

#region Attack
public class AttackActionData
{
    public int atkId;
    /// <summary>
    /// Offset from the boss's transform, because the spawned item is parented to the boss.
    /// </summary>
    public Vector3 localPos;
    /// <summary>
    /// Seconds to wait after this action spawns before the next action runs.
    /// </summary>
    public float waitForNext;

}

public class BL_AttackData : BossLogicDataBase
{
    public List<AttackActionData> atkActionList;
}
#endregion Attack

#region Stand
public class BL_StandData : BossLogicDataBase
{

}
#endregion Stand

#region Dead
public class BL_DeadData : BossLogicDataBase
{
    /// <summary>
    /// Seconds the death Recycle coroutine waits before recycling the boss.
    /// </summary>
    public float recycleTime;
    public string deadEffectId;
}
#endregion Dead

#region Enter
public class EnterActionData
{
    public Vector3 localPos;
    /// <summary>
    /// Seconds since the phase was activated. Entries must be in ascending order for BL_Enter to
    /// find the bracketing pair.
    /// </summary>
    public float timeKey;
}

public class BL_EnterData : BossLogicDataBase
{
    public List<EnterActionData> enterActionList;
}
#endregion Enter

/// <summary>
/// Boss逻辑配置: one boss logic table, a JSON array of its rows read from Resources, by id.
/// </summary>
public class BossLogicCfgReader<T> where T : BossLogicDataBase
{
    private Dictionary<int, T> mDataDic = new Dictionary<int, T>();

    public BossLogicCfgReader(string path)
    {
        TextAsset asset = Resources.Load<TextAsset>(path);
        // A missing asset leaves the dictionary empty, so GetData returns null for every id.
        if (asset == null)
        {
            Logger.Error("boss logic table not found: " + path);
            return;
        }
        foreach (T data in JsonConvert.DeserializeObject<List<T>>(asset.text))
        {
            // Indexer assignment: a duplicate id replaces the earlier row instead of throwing.
            mDataDic[data.id] = data;
        }
    }

    /// <summary>
    /// Gives null for an id that the table lacks.
    /// </summary>
    public T GetData(int id)
    {
        T data;
        mDataDic.TryGetValue(id, out data);
        return data;
    }
}
