/*
 * Sets Peak2Trigger, which UpdateHandler enters at the top of a double jump, and resets it on
 * exit.
 */
using UnityEngine;
public class Peak2FSM : AnimationBase
{
    public Peak2FSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("Peak2Trigger");
    }

    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("Peak2Trigger");
    }
}
