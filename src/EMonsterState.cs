/// <summary>
/// 怪物状态
/// </summary>
public enum EMonsterState
{
    None,
    Stand,
    Run,
    Attack,
    Taunt,
    HitDown,
    Dead,
}
