/*
 * Sets StandRunTrigger after base.Enter() supplies the Animator, and resets it on exit. Execute
 * only defers to the base.
 */
using UnityEngine;
public class StandRunFSM : AnimationBase
{
    public StandRunFSM() : base() { }

    private string FlyValue;
    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("StandRunTrigger");
    }

    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("StandRunTrigger");
    }
}
