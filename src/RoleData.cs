using System.Collections.Generic;

/// <summary>
/// 角色表: physics, attack counts, skills, effect and audio names of each role.
/// </summary>
public class RoleData : ConfigDataT<RoleData>
{
    public static readonly string fileName = "Data/XML/RoleData";

    public int id { get; set; }
    public int changerId { get; set; }
    public float gravity { get; set; }
    public float multiple { get; set; }
    public Dictionary<int, float> jumpCountY { get; set; }
    public int groundAtkCount { get; set; }
    public int jumpAttackCount { get; set; }
    public List<int> skillList { get; set; }
    public Dictionary<string, string> effect { get; set; }
    public Dictionary<string, string> audio { get; set; }
}
