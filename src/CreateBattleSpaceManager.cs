/// <summary>
/// 战斗空间路段管理: the road of the battle space that pLevelID names.
/// </summary>
public class CreateBattleSpaceManager : CreateSectionManager
{
    private static readonly CreateBattleSpaceManager mInstance = new CreateBattleSpaceManager();

    public static new CreateBattleSpaceManager Instance
    {
        get
        {
            return mInstance;
        }
    }

    public int pLevelID { get; set; }
}
