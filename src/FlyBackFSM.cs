/*
 * Sets FlybackTrigger on entry and attaches effect "10028" to the Animator's transform, keeping
 * its handle.
 */
using UnityEngine;
public class FlyBackFSM : AnimationBase
{
    public FlyBackFSM() : base() { }

    private EffectItem mRollEffect;

    public override void Enter()
    {
        base.Enter();

        BaseAnimator.SetTrigger("FlybackTrigger");
        mRollEffect = EffectManager.Instance.PlayEffect(BaseAnimator.transform, "10028");
    }
    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("FlybackTrigger");

        // Exit stops the effect only if one is held, then clears the handle so a repeated Exit
        // does nothing to it.
        if (null != mRollEffect)
        {
            EffectManager.Instance.StopEffect(mRollEffect);
            mRollEffect = null;
        }
    }
}
