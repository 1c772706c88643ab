/*
 * Sets Drop2BackTrigger once base.Enter() has supplied the Animator, and resets it on exit.
 * Execute only defers to the base.
 */
using UnityEngine;
public class Drop2BackFSM : AnimationBase
{
    public Drop2BackFSM() : base() { }

    public override void Enter()
    {
        base.Enter();

        BaseAnimator.SetTrigger("Drop2BackTrigger");
    }

    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("Drop2BackTrigger");
    }
}
