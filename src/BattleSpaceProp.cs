using UnityEngine;

public class BattleSpaceProp : PropsBase
{
    [SerializeField]
    public int BattleSpaceId;

    public BattleSpaceProp()
    {
        // Runs after the PropsBase constructor, replacing the Prop type it set.
        mItemType = EItemType.BattleSpace;        
    }

    protected override void OnGetItem(float sqrDis)
    {
        if (mIsActive == true)
        {
            // Base is not called, so this pickup gives no score and is not recycled. The level id
            // is stored in every mode; a pass or the endless run saves a reset point one unit up
            // and switches state.
            CreateBattleSpaceManager.Instance.pLevelID = BattleSpaceId;
            switch(GameStateManager.Instance.pCurrentGS.pGameMode)
            {
                case EGameMode.NormalGame:
                    CreateSectionManager.Instance.pBattleSpaceResetPoint = transform.position + Vector3.up;
                    GameStateManager.Instance.SwitchGS(new GSG2B());
                    break;
                case EGameMode.Endless:
                    CreateEndlessSectionManager.Instance.pBattleSpaceResetPoint = transform.position + Vector3.up;
                    GameStateManager.Instance.SwitchGS(new GSE2B());
                    break;
                default:
                    break;
            }
            mIsActive = false;
        }
    }
}
