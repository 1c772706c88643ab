using System.Collections.Generic;

/// <summary>
/// 商店表: goods given, cost and the art of each shop item.
/// </summary>
public class ShopData : ConfigDataT<ShopData>
{
    public static readonly string fileName = "Data/XML/ShopData";

    public int id { get; set; }
    public Dictionary<int, int> getItem { get; set; }
    public string baseMapId { get; set; }
    public string giftTitleId { get; set; }
    public string artId { get; set; }
    public int type { get; set; }
    public int costItem { get; set; }
    public int costValue { get; set; }
    public string costHintRemoteId { get; set; }
    public string costHintId { get; set; }
    public int giftid { get; set; }
    public bool spill { get; set; }
    /// <summary>
    /// The payment code of a package sold for money through the package panels; 0 for the rest.
    /// </summary>
    public int payAction { get; set; }
}
