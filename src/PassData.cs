using System.Collections.Generic;

/// <summary>
/// 关卡表: gift rewards of each pass.
/// </summary>
public class PassData : ConfigDataT<PassData>
{
    public static readonly string fileName = "Data/XML/PassData";

    public int id { get; set; }
    public List<int> fallAward { get; set; }
    public List<int> free1Award { get; set; }
    public List<int> free2Award { get; set; }
}
