/*
 * Sets StopRunTrigger after base.Enter() supplies the Animator, and resets it on exit. Execute
 * only defers to the base.
 */
using UnityEngine;
public class StopRunFSM : AnimationBase
{

    public StopRunFSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("StopRunTrigger");
    }
    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);
    }
    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("StopRunTrigger");
    }
}
