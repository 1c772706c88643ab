using System.Collections.Generic;

/// <summary>
/// 七日签到表: reward of each sign-in day.
/// </summary>
public class SDaysData : ConfigDataT<SDaysData>
{
    public static readonly string fileName = "Data/XML/SDaysData";

    public int id { get; set; }
    public Dictionary<int, int> reward { get; set; }
    public string tips { get; set; }
}
