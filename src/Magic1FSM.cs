/*
 * Sets Magic1Trigger on entry and resets it on exit so an unconsumed trigger cannot linger.
 */
using UnityEngine;
public class Magic1FSM : AnimationBase
{
    public Magic1FSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("Magic1Trigger");
    }
    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("Magic1Trigger");
    }
}
