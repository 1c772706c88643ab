/*
 * Sets Fly3Trigger after base.Enter() fetches the Animator, and resets it on exit. Execute only
 * defers to the base.
 */
using UnityEngine;
public class Fly3FSM : AnimationBase
{
    public Fly3FSM() : base() { }

    private string FlyValue;
    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("Fly3Trigger");
    }

    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("Fly3Trigger");
    }
}
