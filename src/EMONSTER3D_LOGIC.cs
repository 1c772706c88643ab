/// <summary>
/// 3D怪物逻辑
/// </summary>
public enum EMONSTER3D_LOGIC
{
    Noob,
    Move,
    TriggerMove,
}
