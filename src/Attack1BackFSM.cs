/*
 * Sets Attack1BackTrigger on entry and resets it on exit, so an unconsumed trigger does not linger
 * in the Animator.
 */
using UnityEngine;
public class Attack1BackFSM : AnimationBase
{
    public Attack1BackFSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("Attack1BackTrigger");
    }

    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("Attack1BackTrigger");
    }
}
