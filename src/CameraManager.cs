/// <summary>
/// 相机管理
/// </summary>
public class CameraManager : SystemBase
{
    private static readonly CameraManager mInstance = new CameraManager();

    public static CameraManager Instance
    {
        get
        {
            return mInstance;
        }
    }
}
