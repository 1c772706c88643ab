/// <summary>
/// 攻击判定表: hit box of each attack animation event.
/// </summary>
public class GameAtkVerifyData : ConfigDataT<GameAtkVerifyData>
{
    /// <summary>
    /// Path of the XML table these rows come from; it is loaded with the other tables at start.
    /// </summary>
    public static readonly string fileName = "Data/XML/AttackVerifyData";

    public int id { get; set; }
    public string animMethodName { get; set; }
    public float time { get; set; }
    /// <summary>
    /// Position and size of the hit box, one property per axis.
    /// </summary>
    public float boxPosX { get; set; }
    public float boxPosY { get; set; }
    public float boxPosZ { get; set; }
    public float boxSizeX { get; set; }
    public float boxSizeY { get; set; }
    public float boxSizeZ { get; set; }
}
