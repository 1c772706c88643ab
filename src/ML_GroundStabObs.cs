/*
 * Ground stab trap with two stages, driven by role trigger entries. The first entry, in None,
 * plays the animation with a stab sound at the main camera, hides the child named Collider and
 * arms Attack. The next entry, in Attack, hurts the role only if the running role has no
 * invincibility time left, then moves to End, where further entries are ignored. Recycling shows
 * the collider and returns to None.
 */
using UnityEngine;

public class ML_GroundStabObs : ObstacleLogic
{
    protected Animation mAnimation;
    protected Transform mColliderObj;

    protected override void OnLogicInit()
    {
        // Init leaves mStabState as it is, so a fresh instance starts at the enum default None.
        base.OnLogicInit();
        mAnimation = mAttachObstacle.transform.GetComponentInChildren<Animation>();
        mColliderObj = mAttachObstacle.transform.Find("Collider");
    }

    protected override void NotifyTriggerEnter(GameObject thisGameObject, Collider collider)
    {
        base.NotifyTriggerEnter(thisGameObject, collider);
        Role role = collider.gameObject.GetComponentInParent<Role>();

        if (null != role )
        {
            switch(mStabState)
            {
                case EStabState.None:
                    if (null != mAnimation)
                    {
                        mAnimation.Play(); 

                        AudioManager.Instance.PlayAudio("item_stab", CameraManager.Instance.pMainCamera.pCamera.transform, false);
                    }

                    if (null != mColliderObj)
                    {
                        mColliderObj.gameObject.SetActive(false);
                    }

                    mStabState = EStabState.Attack;
                    
                    break;
                case EStabState.Attack:
                    if (RoleService.Instance.GetRunningRole().InvincibleTime <= 0f)
                    {
                        role.TouchObstacle(true,1);
                    }
                    mStabState = EStabState.End;
                    break;
                case EStabState.End:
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
        mStabState = EStabState.None;
    }
}
