/*
 * Sets Drop2BackRollTrigger and starts effect "10028" on the Animator's transform, keeping the
 * returned handle. Exit resets the trigger and stops that effect.
 */
using UnityEngine;

public class Drop2BackRollFSM : AnimationBase
{
    public Drop2BackRollFSM() : base() { }

    private EffectItem mRollEffect;

    public override void Enter()
    {
        base.Enter();

        BaseAnimator.SetTrigger("Drop2BackRollTrigger");
        mRollEffect = EffectManager.Instance.PlayEffect(BaseAnimator.transform, "10028");
    }

    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("Drop2BackRollTrigger");

        // The handle is set to null after stopping, so a second Exit does not stop the same effect
        // again.
        if (null != mRollEffect)
        {
            EffectManager.Instance.StopEffect(mRollEffect);
            mRollEffect = null;
        }
    }
}
