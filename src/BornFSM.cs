/*
 * Sets BornTrigger on entry and resets it on exit so an unconsumed trigger cannot linger.
 */
using UnityEngine;
public class BornFSM : AnimationBase
{
    public BornFSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("BornTrigger");
    }
    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("BornTrigger");
    }
}
