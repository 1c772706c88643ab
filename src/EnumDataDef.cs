/// <summary>
/// 枚举定义
/// </summary>
namespace EnumDataDef
{
    public enum TipType
    {
        TipMsg,
        Confirm,
        BuyCancel,
        DailyHad,
    }

    /// <summary>
    /// The shop's pages, in the order of their tabs; ShopData.type names the page of an item.
    /// </summary>
    public enum ShopPage
    {
        Physic = 1,
        Gold,
        Diamond,
        Gift,
        WeiXin,
    }

    public enum AudioType
    {
        Sound,
        BgMusic,
    }

    public enum AnimationType
    {
        alert,
    }

    /// <summary>
    /// The role's animation states. The first eight are also the bits of the states that last
    /// (AnimStatePile): Big, Shield, Convert, Dash (bit 5 also blocks attacks), Magnetism and
    /// MagicWand; Idle (0) marks clips without attack events.
    /// </summary>
    public enum AnimState
    {
        Idle,
        Normal,
        Big,
        Shield,
        Convert,
        Dash,
        Magnetism,
        MagicWand,
        Jump,
        Peak1,
        Peak2,
        Drop1,
        Drop2,
        FlyDrop,
        Attack1,
        Attack1Back,
        Attack2,
        Attack2Back,
        Attack3,
        Attack3Back,
        Behit,
        Born,
        Lose,
        Magic1,
        Magic2,
        Magic3,
        SkillState,
    }

    public enum RoleMode
    {
        PigRole,
        MachRole,
    }

    public enum DeadType
    {
        None,
        HpLessDead,
        ObHit,
        OutOfRoadDead,
    }

    /// <summary>
    /// What an endless task counts, as MissionNoEndData's taskType numbers it.
    /// </summary>
    public enum EndlessTaskType
    {
        MonsterKill,
        MagnetCnt,
        GrowBigCnt,
        SprintCnt,
    }

    /// <summary>
    /// A pass's goal, as the goal ids of GameModeData number it.
    /// </summary>
    public enum GameMode
    {
        Gain_Gold = 1,
        Gain_Diamond,
        Kill_Monster,
        Kill_Iron,
        Reach_Score,
        Char_getCoin,
        Char_getBaoShi,
        Char_getKey,
    }

    /// <summary>
    /// Which bar a game event updates, and what it tells.
    /// </summary>
    public enum GameOtherInfo
    {
        None,
        BarInfo,
        ModeBarInfo,
        KillMasterOb,
    }

    /// <summary>
    /// The props that a skill button spends.
    /// </summary>
    public enum PropDataName
    {
        Bigger = 10004,
        Sprint = 10006,
        MagicWand = 10011,
        Conversion = 10020,
    }

    /// <summary>
    /// Game events that are not props, numbered with them.
    /// </summary>
    public enum PropType
    {
        KillMaster = 3001,
    }
}
