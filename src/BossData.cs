/// <summary>
/// Boss表: hit points, height and first logics of each boss.
/// </summary>
public class BossData : ConfigDataT<BossData>
{
    public static readonly string fileName = "Data/XML/BossData";

    public int id { get; set; }
    public int hp { get; set; }
    public float height { get; set; }
    public int enterLogic { get; set; }
    public int deadLogic { get; set; }
}
