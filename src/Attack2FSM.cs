/*
 * Sets Attack2Trigger on entry and resets it on exit so an unconsumed trigger cannot linger.
 */
using UnityEngine;
public class Attack2FSM : AnimationBase
{
    public Attack2FSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("Attack2Trigger");
    }
    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("Attack2Trigger");
    }
}
