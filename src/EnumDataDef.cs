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

    /// <summary>
    /// The shop's pages, in the order of their tabs; ShopData.type names the page of an item.
    /// </summary>
    public enum ShopPage
    {
        Physic = 1,
        Gold,
        Diamond,
        Gift,
        WeiXin,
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
