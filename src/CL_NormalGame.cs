/// <summary>
/// 跑酷相机: follows the running role as CL_ScaneBase does.
/// </summary>
public class CL_NormalGame : CL_ScaneBase
{
    public CL_NormalGame()
    {
        mCamLogicType = ECamLogicType.NormalGame;
    }
}
