/*
 * Fire trap that reacts once per init. OnLogicInit arms Attack. The first trigger entry by a
 * collider under a Role plays the child animation, hides the child named Collider, fires all of
 * the running role's items with this obstacle's id, and moves to End.
 */
using UnityEngine;

public class ML_FireInHole : ObstacleLogic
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

        if (null != role)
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
                        mColliderObj.gameObject.SetActive(false);
                    }

                    RoleService.Instance.GetRunningRole().FireAllItems(mAttachObstacle.mId);

                    mStabState = EStabState.End;
                    break;
            }
        }
    }

    /// <summary>
    /// Recycling shows the collider again but sets None, which the trigger switch ignores until
    /// OnLogicInit arms Attack again.
    /// </summary>
    protected override void OnRecycleObject()
    {
        base.OnRecycleObject();
        if (null != mColliderObj)
        {
            mColliderObj.gameObject.SetActive(true);
        }
        mStabState = EStabState.None;
    }
}
