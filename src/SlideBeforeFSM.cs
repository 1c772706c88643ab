/*
 * Sets SliderBeforeTrigger, which GoLinePath enters at the start of a line path, and resets it on
 * exit.
 */
using UnityEngine;
public class SlideBeforeFSM : AnimationBase
{
    public SlideBeforeFSM() : base() { }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("SliderBeforeTrigger");
    }
    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("SliderBeforeTrigger");
    }
}
