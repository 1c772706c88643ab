/*
 * Sets DedashTrigger on entry and resets it on exit so an unconsumed trigger cannot linger.
 */
using UnityEngine;
public class DedashFSM : AnimationBase
{
    public DedashFSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("DedashTrigger");
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("DedashTrigger");
    }
}
