/*
 * Sets SliderBackTrigger, which StopGoLinePath enters when a line path ends, and resets it on
 * exit.
 */
using UnityEngine;

public class SliderBackFSM : AnimationBase
{
    public SliderBackFSM() : base() { }

    public override void Enter()
    {
        base.Enter();

        BaseAnimator.SetTrigger("SliderBackTrigger");
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("SliderBackTrigger");
    }
}
