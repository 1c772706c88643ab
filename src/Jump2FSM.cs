/*
 * Sets Jump2Trigger after base.Enter() fetches the Animator, and resets it on exit. Execute only
 * defers to the base.
 */
using UnityEngine;
public class Jump2FSM : AnimationBase
{

    public Jump2FSM() : base() { }

    public override void Enter()
    {
        base.Enter();

        BaseAnimator.SetTrigger("Jump2Trigger");
    }

    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("Jump2Trigger");
    }
}
