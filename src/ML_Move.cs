/*
 * Simple monster logic that dies and goes back to its pool. Init caches the first child
 * MeshRenderer and arms Attack, and injury swaps in the injury material when one is loaded. Death
 * runs the base fly-off tween, then a coroutine on the attached obstacle recycles it 0.8 s later.
 * Recycling restores the normal material and re-arms Attack, and destroying the logic releases
 * both materials.
 */
using System.Collections;
using UnityEngine;

public class ML_Move : ObstacleLogic
{
    protected MeshRenderer mRenderer;

    protected ResMaterial NormalMaterial;
    protected ResMaterial InjuryMaterial;


    protected float mSpeed;


    #region base
    protected override void OnLogicInit()
    {
        // The renderer is looked up only once, so later inits reuse the cached one.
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
    }

    protected override void OnDead()
    {
        base.OnDead();

        if (null != mAttachObstacle)
        {
            mAttachObstacle.StartCoroutine(Recycle());
        }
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

        if (null != InjuryMaterial)
        {
            InjuryMaterial.Destroy();
        }

        NormalMaterial = null;
        InjuryMaterial = null;
    }

    protected override IEnumerator Recycle()
    {
        // At 0.8 s the obstacle is recycled, before the 1.2 s death tween started by the base
        // OnDead has finished.
        yield return new WaitForSeconds(0.8f);
        if (null != mAttachObstacle )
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
