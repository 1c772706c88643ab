/// <summary>
/// 渲染贴图管理
/// </summary>
public class RenderTextureManager : SystemBase
{
    /// <summary>
    /// The single instance is created with the class, and Instance returns this same object on
    /// every call.
    /// </summary>
    private static readonly RenderTextureManager mInstance = new RenderTextureManager();

    public static RenderTextureManager Instance
    {
        get
        {
            return mInstance;
        }
    }
}
