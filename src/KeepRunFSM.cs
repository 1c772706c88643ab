/*
 * Sets KeepRunTrigger on entry and resets it on exit so an unconsumed trigger cannot linger.
 */
using UnityEngine;
public class KeepRunFSM : AnimationBase
{
    public KeepRunFSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("KeepRunTrigger");
    }
    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("KeepRunTrigger");
    }
}
