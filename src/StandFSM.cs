/*
 * Sets StandTrigger on entry and resets it on exit so an unconsumed trigger cannot linger.
 */
using UnityEngine;
public class StandFSM : AnimationBase
{
    public StandFSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("StandTrigger");
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("StandTrigger");
    }

}
