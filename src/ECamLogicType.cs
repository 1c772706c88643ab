/// <summary>
/// 相机逻辑类型: the run's opening shot, then following the role.
/// </summary>
public enum ECamLogicType
{
    Openning,
    NormalGame,
}
