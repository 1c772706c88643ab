/*
 * Holds the Animator bool IsLose true for the whole state rather than firing a trigger, and sets
 * it back to false on exit.
 */
using UnityEngine;
public class LoseFSM : AnimationBase
{
    public LoseFSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetBool("IsLose", true);
    }

    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.SetBool("IsLose", false);
    }
}
