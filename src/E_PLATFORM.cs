/// <summary>
/// 运行平台: the panels take 1 for the TV and its remote.
/// </summary>
public enum E_PLATFORM
{
    MOBILE,
    TV,
}
