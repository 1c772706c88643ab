/*
 * Dash animation state. Init writes the given speed into the running role's current speed and is
 * separate from Enter. Enter sets DashTrigger, and Exit resets it.
 */
using UnityEngine;
public class DashFSM : AnimationBase
{
    public DashFSM() : base() { }


    public void Init(float speed)
    {
        RoleService.Instance.GetRunningRole().SetCurSpeed(speed);
    }

    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetTrigger("DashTrigger");
    }

    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.ResetTrigger("DashTrigger");
    }
}
