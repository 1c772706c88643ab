/// <summary>
/// 枚举定义
/// </summary>
public class EnumDataDef
{
    public enum TipType
    {
        TipMsg,
    }

    public enum AnimationType
    {
        alert,
    }
}
