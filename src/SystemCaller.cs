/// <summary>
/// 平台调用: the switches of this build.
/// </summary>
public class SystemCaller : SingletonNoMono<SystemCaller>
{
    public int GamePlatform()
    {
        return (int)E_PLATFORM.TV;
    }
}
