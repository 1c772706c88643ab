/// <summary>
/// Boss逻辑类型, numbered as the boss logic tables number them.
/// </summary>
public enum EBossLogicType
{
    Enter,
    Stand,
    Attack,
    Taunt,
    Dead,
}
