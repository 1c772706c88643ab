/*
 * Fly state with a random variant. Enter names the clip "flyAnim" and builds the trigger name from
 * a random index. Exit resets that same stored name.
 */
using UnityEngine;
public class FlyFSM : AnimationBase
{
    public FlyFSM() : base() { }

    private const string FLY_TRIGGER = "Fly{0}Trigger";

    private string FlyValue;

    private int mTriggerIndex = 1;

    public override void Enter()
    {
        base.Enter();
        AnimationName = "flyAnim";

        // The index is RandomHelper.GetRandom(3) plus one. For example, an index of 2 formats to
        // "Fly2Trigger".
        mTriggerIndex = RandomHelper.GetRandom(3) + 1;
        FlyValue = string.Format(FLY_TRIGGER, mTriggerIndex);
        BaseAnimator.SetTrigger(FlyValue);
    }

    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger(FlyValue);
    }
}
