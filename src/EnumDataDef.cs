/// <summary>
/// 枚举定义
/// </summary>
namespace EnumDataDef
{
    public enum TipType
    {
        TipMsg,
        Confirm,
        BuyCancel,
        DailyHad,
    }

    public enum AudioType
    {
        Sound,
        BgMusic,
    }

    public enum AnimationType
    {
        alert,
    }
}
