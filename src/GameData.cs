using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏数据: the state of one run: score, distance, hp, what was gained and used, the dash and
/// magnet times and how the run ended. The run's state resets it when the run begins.
/// </summary>
public class GameData : SingletonNoMono<GameData>
{
    public const int DEFAULT_HP = 3;

    public int CurScore;
    public int Distance;
    public int CurHp;
    public int MaxHp;
    public float DashTime;
    public float MagnetTime;
    public float HitGroundY;
    public float GetItemTime;
    public int ItemVoiceIndex;
    public bool IsWin;
    public bool IsLose;
    public bool IsShield;
    public EnumDataDef.DeadType DeadType;
    public int UsingSkillId;
    /// <summary>
    /// What the run gained, by prop id.
    /// </summary>
    public Dictionary<int, int> GainPropCtn = new Dictionary<int, int>();
    public int KillMasterNum;
    public int BattleSpaceKillMasterNum;
    public int KillObstacle;
    public int BalloonNum;
    public int FlyUseNum;
    public int MagnetUseNum;
    public int HugeUseNum;
    /// <summary>
    /// The running role's transform.
    /// </summary>
    public Transform Player;

    private float mStartX;
    private int mGoalMode;
    private bool mIsGoalReached;

    /// <summary>
    /// A new run of the role from where it stands, toward the goal of the given mode (0 for none).
    /// </summary>
    public void Reset(Transform player, int goalMode)
    {
        CurScore = 0;
        Distance = 0;
        MaxHp = DEFAULT_HP;
        CurHp = MaxHp;
        DashTime = 0f;
        MagnetTime = 0f;
        IsWin = false;
        IsLose = false;
        IsShield = false;
        DeadType = EnumDataDef.DeadType.None;
        UsingSkillId = 0;
        GainPropCtn.Clear();
        KillMasterNum = BattleSpaceKillMasterNum = KillObstacle = BalloonNum = 0;
        FlyUseNum = MagnetUseNum = HugeUseNum = 0;
        Player = player;
        mStartX = player.position.x;
        mGoalMode = goalMode;
        mIsGoalReached = false;
    }

    public void AddScore(int score)
    {
        CurScore += score;
    }

    public void UpdateScore(int score)
    {
        AddScore(score);
    }

    public void UpdateKillMonsterCnt(int count)
    {
        KillMasterNum += count;
    }

    public void CalDistance(float x)
    {
        Distance = (int)(x - mStartX);
    }

    /// <summary>
    /// Hp from a pickup at the given place, up to the most.
    /// </summary>
    public void AddHp(int hp, Vector3 pos)
    {
        CurHp = Mathf.Min(CurHp + hp, MaxHp);
    }

    /// <summary>
    /// The last hp ends the run; a fall off the road that leaves some puts the role back on it.
    /// </summary>
    public void MinusHp(int hp, EnumDataDef.DeadType deadType)
    {
        if (IsLose)
        {
            return;
        }
        CurHp = Mathf.Max(CurHp - hp, 0);
        Role role = RoleService.Instance.GetRunningRole();
        if (CurHp == 0)
        {
            DeadType = EnumDataDef.DeadType.HpLessDead;
            role.Lose();
        }
        else if (deadType == EnumDataDef.DeadType.OutOfRoadDead)
        {
            role.Reborn();
        }
    }

    public void ReachGoal(int gameMode)
    {
        mIsGoalReached |= gameMode == mGoalMode;
    }

    public bool GoalReachCheck(int gameMode)
    {
        return mIsGoalReached && gameMode == mGoalMode;
    }
}
