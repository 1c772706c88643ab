/*
 * Makes a monster drop one coin. A timer created at logic init advances only while the monster
 * state is Run. Its first firing stops the monster to play its attack run, re-arms the timer and
 * spawns a coin at the obstacle's position. The second firing destroys the timer. mCheck, reset on
 * each init, tells the two firings apart.
 */
using UnityEngine;

public class DLML_DropObstacle : DLML_Move
{
    Timer mTimer;
    bool mCheck = true;
    protected override void OnLogicInit()
    {
        base.OnLogicInit();
        mCheck = true;
        mTimer = Timer.CreateTimer(mAttachObstacle.mDropItemInterval, ResetTimer, null);
    }

    void ResetTimer(ParamTable pt)
    {
        if (mCheck)
        {
            mCurrentState = EMonsterState.Stand;
            PlayAttackRun();
            // Reset then Start re-arms the same timer, so the next firing reaches the teardown
            // branch once the state is Run again.
            mTimer.Reset();
            mTimer.Start();
            mCheck = false;
            var objTransform = SpawnManager.Instance.SpawnItem(string.Empty, CreateMaterialType.DropCoin);
            if (null != objTransform)
            {
                var obj = objTransform.GetComponent<ItemBase>();
                // mCheck is already false, so a coin without ItemBase ends the drop unplaced.
                if (null == obj)
                    return;

                obj.Init();
                objTransform.position = mAttachObstacle.transform.position;
                objTransform.rotation = Quaternion.identity;
                objTransform.localScale = Vector3.one;

                // In any other game state the coin is placed but not registered.
                switch (GameStateManager.Instance.pCurrentGS.pGameState)
                {
                    case EGameState.GSBattleSpace:
                        CreateBattleSpaceManager.Instance.pMonsterManager    .RegisterItem(obj);
                        break;
                    case EGameState.GSGame:
                        CreateSectionManager.Instance.pMonsterManager        .RegisterItem(obj);
                        break;
                }
            }
        }
        else
        {
            mTimer.Destroy();
            mTimer = null;
        }
        
    }

    protected override void UpdateAction(float deltaTime, float dis, Vector3 disVec)
    {
        base.UpdateAction(deltaTime, dis, disVec);
        if(mTimer != null && mCurrentState == EMonsterState.Run)
        { mTimer.Update(deltaTime); }
    }
}
