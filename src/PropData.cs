/// <summary>
/// 道具表: name, score and duration (ms) of each prop.
/// </summary>
public class PropData : ConfigDataT<PropData>
{
    public static readonly string fileName = "Data/XML/PropData";

    public int id { get; set; }
    public string name { get; set; }
    public string tips { get; set; }
    public int getScore { get; set; }
    public int basisTime { get; set; }
    public int searchShopID { get; set; }
}
