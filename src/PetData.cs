using System.Collections.Generic;

/// <summary>
/// 宠物表: skill values by pet skill id.
/// </summary>
public class PetData : ConfigDataT<PetData>
{
    public static readonly string fileName = "Data/XML/PetData";

    public int id { get; set; }
    public Dictionary<int, int> skill { get; set; }
}
