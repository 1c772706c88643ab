/*
 * Sets Peak1Trigger, which UpdateHandler enters at the top of a single jump, and resets it on
 * exit.
 */
using UnityEngine;
public class Peak1FSM : AnimationBase
{
    public Peak1FSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("Peak1Trigger");
    }

    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("Peak1Trigger");
    }
}
