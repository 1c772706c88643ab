/*
 * Sets Attack3Trigger on entry and resets it on exit so an unconsumed trigger cannot linger.
 */
using UnityEngine;
public class Attack3FSM : AnimationBase
{
    public Attack3FSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("Attack3Trigger");
    }
    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("Attack3Trigger");
    }
}
