/// <summary>
/// 场景管理
/// </summary>
public class GameSceneManager : SystemBase
{
    /// <summary>
    /// Made once when the type loads; Instance always hands back this same object.
    /// </summary>
    private static readonly GameSceneManager mInstance = new GameSceneManager();

    public static GameSceneManager Instance
    {
        get
        {
            return mInstance;
        }
    }
}
