/*
 * Sets Magic2Trigger on entry and resets it on exit so an unconsumed trigger cannot linger.
 */
using UnityEngine;
public class Magic2FSM : AnimationBase
{
    public Magic2FSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("Magic2Trigger");
    }
    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("Magic2Trigger");
    }
}
