/*
 * Monster that runs whenever it is standing. It attacks when its leftward ray, of length
 * mAtkDistance on layer mask 4096, hits something. It starts with 2 HP.
 */
using UnityEngine;
using DG.Tweening;

public class ML_3DMove : ML_3DMonsterLogic {
    private Tweener mInjuryTweener;

    protected override void OnLogicInit() {
        base.OnLogicInit();
        mCurrentHP = 2;
    }

    protected override void OnLogicUpdate(float deltaTime) {
        base.OnLogicUpdate(deltaTime);

        if (mCurrentState == EMonsterState.Stand) {
            // The first update sees the default Stand state. Each return to Stand after an attack
            // or a hit starts the run again.
            PlayRun();
        }
        else if (mStabState == EStabState.Attack && Physics.Raycast(mAttachObstacle.transform.position, Vector3.left, out mHit, mAtkDistance, 4096)) {
            
            // End blocks repeat attacks until AtkFinish sets Attack again.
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
