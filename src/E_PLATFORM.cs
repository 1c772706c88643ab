/// <summary>
/// 运行平台
/// </summary>
public enum E_PLATFORM
{
    TV,
    MOBILE,
}
