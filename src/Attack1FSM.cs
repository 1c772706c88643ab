/*
 * Sets Attack1Trigger after base.Enter() has fetched the Animator, and resets that trigger on exit
 * so it cannot fire later.
 */
using UnityEngine;
public class Attack1FSM : AnimationBase
{
    public Attack1FSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("Attack1Trigger");
    }

    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("Attack1Trigger");
    }
}
