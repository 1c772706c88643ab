/*
 * Sets BehitTrigger on entry and resets it on exit so an unconsumed trigger cannot linger.
 */
using UnityEngine;
public class BehitFSM : AnimationBase
{
    public BehitFSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("BehitTrigger");
    }
    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("BehitTrigger");
    }
}
