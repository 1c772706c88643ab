/*
 * The trap fires once per init. OnLogicInit arms Attack, and the first role trigger entry runs the
 * effect and moves to End. In any other state, later entries do nothing.
 */
using UnityEngine;

/// <summary>
/// Smoke trap: one role contact plays the animation, hides the collider and shows the smoke screen
/// effect.
/// </summary>
public class ML_SmokeStabObs : ObstacleLogic
{
    protected Animation mAnimation;
    protected Transform mColliderObj;

    protected override void OnLogicInit()
    {
        base.OnLogicInit();
        mAnimation = mAttachObstacle.transform.GetComponentInChildren<Animation>();
        mColliderObj = mAttachObstacle.transform.Find("Collider");

        mStabState = EStabState.Attack;
    }

    protected override void NotifyTriggerEnter(GameObject thisGameObject, Collider collider)
    {
        base.NotifyTriggerEnter(thisGameObject, collider);
        Role role = collider.gameObject.GetComponentInParent<Role>();

        // The collider counts only if it or one of its parents carries a Role component.
        if (null != role )
        {
            switch (mStabState)
            {
                case EStabState.Attack:
                    if (null != mAnimation)
                    {
                        mAnimation.Play();
                    }

                    if (null != mColliderObj)
                    {
                        // The child named Collider was looked up once at init; if it was missing,
                        // this step is skipped.
                        mColliderObj.gameObject.SetActive(false);
                    }


                    ScreenEffectManager.Instance.CreateScreenEffect((uint)E_EFFECTTPYE.SMOKE);

                    mStabState = EStabState.End;
                    break;
            }
        }
    }

    protected override void OnRecycleObject()
    {
        base.OnRecycleObject();
        if (null != mColliderObj)
        {
            mColliderObj.gameObject.SetActive(true);
        }
        // Recycling shows the collider again but sets None, so the trap stays inert until the next
        // OnLogicInit arms Attack.
        mStabState = EStabState.None;
    }
}
