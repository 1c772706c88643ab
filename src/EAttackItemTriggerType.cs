/// <summary>
/// 机关触发方式
/// </summary>
public enum EAttackItemTriggerType
{
    Automatic,
    Trigger,
}
