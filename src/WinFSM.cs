/*
 * Holds the Animator bool IsWin true for the whole state and sets it back to false on exit.
 */
using UnityEngine;

public class WinFSM : AnimationBase
{

    public WinFSM() : base() { }


    public override void Enter()
    {
        base.Enter();
        BaseAnimator.SetBool("IsWin", true);
    }

    public override void Exit()
    {
        base.Exit();
        BaseAnimator.SetBool("IsWin", false);
    }
}
