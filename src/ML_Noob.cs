/*
 * Basic monster logic that dies, recycles and records the kill. Init caches the first child
 * MeshRenderer and arms Attack. Each hit can swap in the injury material and plays a hit sound at
 * the running role. Death starts the base fly-off tween and recycles the obstacle after 0.8 s
 * through a coroutine on it. It also raises the kill counters and endless task progress and posts
 * kill notices to the prop manager. Recycling restores the normal material and re-arms Attack, and
 * destroying the logic releases both materials.
 */
using System.Collections;
using UnityEngine;

public class ML_Noob : ObstacleLogic
{
    protected MeshRenderer mRenderer;

    protected ResMaterial NormalMaterial;
    protected ResMaterial InjuryMaterial;

    #region base
    protected override void OnLogicInit()
    {
        if (null == mRenderer)
        {
            mRenderer = mAttachObstacle.gameObject.GetComponentInChildren<MeshRenderer>();
        }

        mStabState = EStabState.Attack;
    }

    protected override void OnInjury(int hpDecrease)
    {
        base.OnInjury(hpDecrease);

        if (null != InjuryMaterial)
        {
            mRenderer.sharedMaterial = InjuryMaterial.pMaterial;
        }

        AudioManager.Instance.PlayAudio("action_behit_monster", RoleService.Instance.GetRunningRole().transform);
    }

    protected override void OnDead()
    {
        base.OnDead();

        if (null != mAttachObstacle)
        {
            mAttachObstacle.StartCoroutine(Recycle());
        }
        // ObstacleLogic.Dead runs OnDead only while mIsDead is false, so these counters rise once
        // per death.
        ++GameData.Instance.KillMasterNum;

        // In battle space the kill also raises the mode's own counter and sends a ModeBarInfo
        // notice, besides the BarInfo notice sent below in every mode.
        if (GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSBattleSpace)
        {
            ++GameData.Instance.BattleSpaceKillMasterNum;
            PropTotalInfo totalInfo = new PropTotalInfo(EnumDataDef.PropType.KillMaster, Vector3.zero, 0, EnumDataDef.GameOtherInfo.ModeBarInfo, EnumDataDef.GameOtherInfo.KillMasterOb);
            PropManager.Instance.PropDetailItem(totalInfo);
        }

        EndlessTaskManager.Instance.SendTaskMsg(EnumDataDef.EndlessTaskType.MonsterKill, 1);

        PropTotalInfo infoData = new PropTotalInfo(EnumDataDef.PropType.KillMaster, Vector3.zero, 0, EnumDataDef.GameOtherInfo.BarInfo, EnumDataDef.GameOtherInfo.KillMasterOb);
        PropManager.Instance.PropDetailItem(infoData);
    }



    protected override void OnLogicDestroy()
    {
        base.OnLogicDestroy();

        if (null != NormalMaterial)
        {
            NormalMaterial.Destroy();
        }

        if (null != InjuryMaterial)
        {
            InjuryMaterial.Destroy();
        }

        NormalMaterial = null;
        InjuryMaterial = null;
    }

    protected override IEnumerator Recycle()
    {
        yield return new WaitForSeconds(0.8f);
        if (null != mAttachObstacle)
        {
            mAttachObstacle.Recycle(true);
        }
    }

    protected override void NotifyTriggerEnter(GameObject thisGameObject, Collider collider)
    {
        base.NotifyTriggerEnter(thisGameObject, collider);
        Role role = collider.gameObject.GetComponentInParent<Role>();

        // Only the first role entry while armed counts; it moves to End until recycling re-arms
        // Attack.
        if ( null != role && mStabState == EStabState.Attack )
        {
            if (RoleService.Instance.GetRunningRole().InvincibleTime <= 0f)
            {
            }
            mStabState = EStabState.End;
        }
    }

    protected override void OnRecycleObject()
    {
        base.OnRecycleObject();

        if (null != NormalMaterial)
        {
            mRenderer.sharedMaterial = NormalMaterial.pMaterial;
        }

        mStabState = EStabState.Attack;
    }
    #endregion

}
