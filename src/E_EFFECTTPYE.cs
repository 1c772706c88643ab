/// <summary>
/// 屏幕特效ID
/// </summary>
public enum E_EFFECTTPYE
{
    /// <summary>
    /// Ids that are cast to uint and passed to CreateScreenEffect; G2B and B2G play the
    /// battle-space passages.
    /// </summary>
    SMOKE = 10001,
    WIN = 10002,
    INJURY = 10003,
    G2B = 10004,
    B2G = 10005,
    SKILL = 10006,
    SHIELD = 10007,
    AMAZING_1 = 10008,
    AMAZING_2 = 10009,
    AMAZING_3 = 10010,
    GAME_OPENNING = 10011,
}
