/*
 * Monster logic that mostly defers to ObstacleLogic. Init caches the first child MeshRenderer and
 * arms Attack. Injury, death and update only run the base behaviour, so death plays the base
 * fly-off tween but starts no recycle here. The Recycle coroutine, when run, waits 0.8 s and
 * despawns the obstacle into the pool named ItemPool. Recycling restores the normal material and
 * re-arms Attack, and destroying the logic releases all three materials.
 */
using System.Collections;
using UnityEngine;

public class ML_TriggerMove : ObstacleLogic
{
    protected MeshRenderer mRenderer;

    protected ResMaterial NormalMaterial;
    protected ResMaterial WalkMaterial;
    protected ResMaterial InjuryMaterial;

    protected float mSpeed;
    protected RaycastHit mHit;
    //距離參數
    protected float mDistance = 15f;
    protected bool mIsStand = true;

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
    }

    protected override void OnDead()
    {
        base.OnDead();
    }

    protected override void OnLogicUpdate(float deltaTime)
    {
        base.OnLogicUpdate(deltaTime);
    }

    protected override void OnLogicDestroy()
    {
        base.OnLogicDestroy();

        if (null != NormalMaterial)
        {
            NormalMaterial.Destroy();
        }

        if (null != WalkMaterial)
        {
            WalkMaterial.Destroy();
        }

        if (null != InjuryMaterial)
        {
            InjuryMaterial.Destroy();
        }

        NormalMaterial = null;
        WalkMaterial = null;
        InjuryMaterial = null;
    }

    protected override IEnumerator Recycle()
    {
        yield return new WaitForSeconds(0.8f);
        PathologicalGames.SpawnPool itemPool = MonoSingleton<PoolsManager>.Instance.GetPoolByName("ItemPool");

        // If no pool by that name exists, the obstacle is left where it is.
        if (null != itemPool)
        {
            itemPool.Despawn(mAttachObstacle.transform);
        }
    }

    protected override void NotifyTriggerEnter(GameObject thisGameObject, Collider collider)
    {
        base.NotifyTriggerEnter(thisGameObject, collider);
        Role role = collider.gameObject.GetComponentInParent<Role>();

        // Only the first role entry while armed counts; the state stays End until recycling
        // re-arms Attack.
        if (null != role && mStabState == EStabState.Attack)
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

        // The normal material is restored only if it was loaded; otherwise the renderer keeps its
        // current material.
        if (null != NormalMaterial)
        {
            mRenderer.sharedMaterial = NormalMaterial.pMaterial;
        }

        mStabState = EStabState.Attack;
    }
    #endregion

}
