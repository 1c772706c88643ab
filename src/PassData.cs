using System.Collections.Generic;

/// <summary>
/// 关卡表: gift rewards of each pass.
/// </summary>
public class PassData : ConfigDataT<PassData>
{
    public static readonly string fileName = "Data/XML/PassData";

    public int id { get; set; }
    /// <summary>
    /// The sections that make the pass's road, in order.
    /// </summary>
    public List<int> sections { get; set; }
    /// <summary>
    /// The pass's goal: its GameModeData id and how many it takes.
    /// </summary>
    public int gameMode { get; set; }
    public int goal { get; set; }
    public List<int> fallAward { get; set; }
    public List<int> free1Award { get; set; }
    public List<int> free2Award { get; set; }
}
