/// <summary>
/// 关卡模式表: goal prop and icon of each level mode.
/// </summary>
public class GameModeData : ConfigDataT<GameModeData>
{
    public static readonly string fileName = "Data/XML/GameModeData";

    public int id { get; set; }
    public int propId { get; set; }
    public string iconName { get; set; }
}
