/*
 * Sets Drop1Trigger on entry and resets it on exit so an unconsumed trigger cannot linger.
 */
using UnityEngine;
public class Drop1FSM : AnimationBase
{
    public Drop1FSM() : base() { }

    public override void Enter()
    {
        base.Enter();

        BaseAnimator.SetTrigger("Drop1Trigger");
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("Drop1Trigger");
    }
}
