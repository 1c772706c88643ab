/*
 * Sets Drop2Trigger on entry and resets it on exit so an unconsumed trigger cannot linger.
 */
using UnityEngine;
public class Drop2FSM : AnimationBase
{
    public Drop2FSM() : base() { }

    public override void Enter()
    {
        base.Enter();

        BaseAnimator.SetTrigger("Drop2Trigger");
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("Drop2Trigger");
    }
}
