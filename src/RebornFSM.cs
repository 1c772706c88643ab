/*
 * Sets StandUpTrigger on entry and resets it on exit so an unconsumed trigger cannot linger.
 */
using UnityEngine;
public class RebornFSM : AnimationBase
{
    public RebornFSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("StandUpTrigger");
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("StandUpTrigger");
    }
}
