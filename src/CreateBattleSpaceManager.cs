using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗空间路段管理: the road of the battle space that pLevelID names (its row of the section
/// table), laid beside the road of the run where the role stands, and the boss that its BossProp
/// names (by its boss id, which is also its item's id). Its MonsterManager runs them.
/// </summary>
public class CreateBattleSpaceManager : CreateSectionManager
{
    private const string TAG = "Boss";
    // Far enough along z that the run's road and the battle space do not touch.
    private const float SPACE_Z = 60f;

    private static readonly CreateBattleSpaceManager mInstance = new CreateBattleSpaceManager();

    public static new CreateBattleSpaceManager Instance
    {
        get
        {
            return mInstance;
        }
    }

    public int pLevelID { get; set; }

    public MonsterBoss pBoss { get; private set; }

    /// <summary>
    /// Built hidden, while the passage's screen effect plays; ShowMonster starts the battle.
    /// </summary>
    public void Build()
    {
        Build(new List<int> { pLevelID });
        mRoot.position = new Vector3(RoleService.Instance.GetRunningRole().GetPos().x, 0f, SPACE_Z);
        int bossId = mRoot.GetComponentInChildren<BossProp>().CreateBossId;
        pBoss = SpawnManager.Instance.SpawnItem(TAG, bossId).GetComponent<MonsterBoss>();
        pBoss.SetBossData(ConfigDataT<BossData>.dataMap[bossId]);
        pBoss.Init();
        pMonsterManager.RegisterItem(pBoss);
        pMonsterManager.HideMonster();
    }
}
