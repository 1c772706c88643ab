/// <summary>
/// 本地设置: the record that SystemConfig saves to and loads from config.xml.
/// </summary>
public class LocalSetting
{
}
