/// <summary>
/// 段落内容类型: what a placement in a section row holds.
/// </summary>
public enum ESECTION_DATA_TYPE
{
    ItemGroup,
    RoadGroup,
    SceneryGroup,
}
