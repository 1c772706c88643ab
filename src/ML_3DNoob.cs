/*
 * Monster that stands in place and attacks when its leftward ray, of length mAtkDistance on layer
 * mask 4096, hits something.
 */
using UnityEngine;
using DG.Tweening;

public class ML_3DNoob : ML_3DMonsterLogic {
    private Tweener mInjuryTweener;

    protected override void OnLogicInit() {
        base.OnLogicInit();
        PlayStand();
    }

    protected override void OnLogicUpdate(float deltaTime) {
        base.OnLogicUpdate(deltaTime);

        // The state check keeps an attack under way from being restarted, and mStabState must
        // still allow attacking.
        if (mCurrentState != EMonsterState.Attack && mStabState == EStabState.Attack && Physics.Raycast(mAttachObstacle.transform.position, Vector3.left, out mHit, mAtkDistance, 4096)) {
            
            PlayAttack();
            mStabState = EStabState.End;
        }
    }

    protected override void OnInjury(int hpDecrease)
    {
        base.OnInjury(hpDecrease);
        PlayHitDown();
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
