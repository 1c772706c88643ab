/*
 * Monster that waits in Stand until the running role is detected, then runs and attacks whatever
 * its leftward ray finds. It starts with 2 HP.
 */
using UnityEngine;
using DG.Tweening;

public class ML_3DTriggerMove : ML_3DMonsterLogic {
    private Tweener mInjuryTweener;

    protected override void OnLogicInit() {
        base.OnLogicInit();
        PlayStand();
        mCurrentHP = 2;
    }

    protected override void OnLogicUpdate(float deltaTime) {
        base.OnLogicUpdate(deltaTime);

        if (mCurrentState == EMonsterState.Stand) {
            // Requires a running role; the ray points from the monster toward it.
            Vector3 dirVec = RoleService.Instance.GetRunningRole().transform.position - mAttachObstacle.transform.position;
            dirVec.Normalize();
            if(Physics.Raycast(mAttachObstacle.transform.position, dirVec, out mHit, 100f, 4096)){
                // The ray reaches 100 units, but only a hit nearer than mDetectDistance starts the
                // run. After an attack or a hit brings it back to Stand, it must detect the role
                // again before running.
                if(mHit.distance < mDetectDistance) {
                    PlayRun();
                    mStabState = EStabState.Attack;
                }
            }
        }
        else if (mStabState == EStabState.Attack && Physics.Raycast(mAttachObstacle.transform.position, Vector3.left, out mHit, mAtkDistance, 4096)) {
            
            // End holds off another attack until AtkFinish restores Attack.
            PlayAttack();
            mStabState = EStabState.End;
        }
    }

    protected override void OnInjury(int hpDecrease) {
        base.OnInjury(hpDecrease);
        PlayHitDown();
    }

    protected override void NotifyTriggerEnter(GameObject thisGameObject, Collider collider) {
        base.NotifyTriggerEnter(thisGameObject, collider);
    }

    protected override void OnDead() {
        base.OnDead();
        PlayDead();
    }

    private void StandShow() {
        PlayStand();
        mInjuryTweener = null;
    }
}
