/// <summary>
/// 声音管理
/// </summary>
public class AudioManager : SystemBase
{
    private static readonly AudioManager mInstance = new AudioManager();

    public static AudioManager Instance
    {
        get
        {
            return mInstance;
        }
    }
}
