/*
 * Sets Atk1backTrigger on entry. Exit resets it so that a trigger the Animator never consumed
 * cannot fire a transition later.
 */
using UnityEngine;
public class Atk1backFSM : AnimationBase
{
    public Atk1backFSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("Atk1backTrigger");
    }

    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("Atk1backTrigger");
    }
}
