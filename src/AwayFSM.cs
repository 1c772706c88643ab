/*
 * Sets AwayTrigger once base.Enter() has supplied the Animator, and resets it on exit. Execute
 * only defers to the base.
 */
using UnityEngine;
public class AwayFSM : AnimationBase
{
    public AwayFSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("AwayTrigger");
    }

    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("AwayTrigger");
    }
}
