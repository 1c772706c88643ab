/// <summary>
/// 酷炫特效: the bursts that ShowAmazing takes turns with.
/// </summary>
public enum E_AMAZINGEFFECTTPYE
{
    AMAZING_1,
    AMAZING_2,
    AMAZING_3,
    MAX,
}
