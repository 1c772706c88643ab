/*
 * Sets Magic3Trigger on entry and resets it on exit so an unconsumed trigger cannot linger.
 */
using UnityEngine;
public class Magic3FSM : AnimationBase
{
    public Magic3FSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("Magic3Trigger");
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("Magic3Trigger");
    }
}
