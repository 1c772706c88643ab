/*
 * Base animation state for the running role. Enter looks up that role's Animator and stores it in
 * BaseAnimator, so subclasses must call base.Enter() before using it. Execute, Exit and the
 * OnState hooks do nothing here.
 */
using UnityEngine;


public class AnimationBase : IFSM
{
    protected Animator BaseAnimator;

    /// <summary>
    /// Stays empty unless a subclass sets it in Enter.
    /// </summary>
    protected string AnimationName = string.Empty;

    public virtual void Enter()
    {

        //动画
        BaseAnimator = RoleService.Instance.GetRunningRole().RoleAnimator;

    }

    public virtual void Execute(float deltaTime)
    {

    }
    public string GetAnimationName()
    {
        return AnimationName;
    }

    public virtual void Exit()
    {

    }

    public virtual void OnStateEnter() { }


    public virtual void OnStateUpdate() { }


    public virtual void OnStateExit() { }



    private void SetAnimator(Animator animator)
    {
        this.BaseAnimator = animator;
    }



}
