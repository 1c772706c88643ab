/// <summary>
/// 枚举定义
/// </summary>
namespace EnumDataDef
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
