/// <summary>
/// 物件类型
/// </summary>
public enum EItemType
{
    Prop,
    Obstacle,
    Monster,
    Gift,
    BattleSpace,
}
