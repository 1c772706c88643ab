/// <summary>
/// 无尽任务表: text, goal and reward of each endless task.
/// </summary>
public class MissionNoEndData : ConfigDataT<MissionNoEndData>
{
    public static readonly string fileName = "Data/XML/MissionNoEndData";

    public int id { get; set; }
    public int order { get; set; }
    public string missionIcon { get; set; }
    public string missionContent { get; set; }
    /// <summary>
    /// What the task counts (EnumDataDef.EndlessTaskType).
    /// </summary>
    public int taskType { get; set; }
    public int parameter { get; set; }
    public int rewardType { get; set; }
    public int rewardValue { get; set; }
}
