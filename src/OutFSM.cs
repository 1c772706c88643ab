/*
 * Sets OutTrigger on entry and resets it on exit so an unconsumed trigger cannot linger. Execute
 * only defers to the base.
 */
using UnityEngine;
public class OutFSM : AnimationBase
{
    public OutFSM() : base() { }

    private string FlyValue;
    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("OutTrigger");
    }

    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("OutTrigger");
    }
}
