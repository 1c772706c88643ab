/*
 * Sets Jump1Trigger after base.Enter() fetches the Animator, and resets it on exit. Execute only
 * defers to the base.
 */
using UnityEngine;
public class Jump1FSM : AnimationBase
{
    public Jump1FSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("Jump1Trigger");
    }

    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("Jump1Trigger");
    }
}
