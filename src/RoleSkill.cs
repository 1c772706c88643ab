/// <summary>
/// 角色技能表: hurt and cool-down of each role skill.
/// </summary>
public class RoleSkill : ConfigDataT<RoleSkill>
{
    public static readonly string fileName = "Data/XML/RoleSkill";

    public int id { get; set; }
    public int skillHurt { get; set; }
    public float cd { get; set; }
}
