/// <summary>
/// 2D怪物逻辑
/// </summary>
public enum EMONSTER2D_LOGIC
{
    Stand,
    Move,
}
