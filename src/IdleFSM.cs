/*
 * Sets IdleTrigger on entry and resets it on exit. Execute only defers to the base.
 */
using UnityEngine;
public class IdleFSM : AnimationBase
{
    public IdleFSM() : base() { }

    private string FlyValue;
    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("IdleTrigger");
    }

    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("IdleTrigger");
    }
}
