/*
 * Switches a pet between four named animation states. Enter builds the name-to-state map, so it
 * must run before Show, Eat, Stand or Fly. Each of those passes its state to ChangeStateAnim,
 * which exits the current state before entering the new one.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetAnimBaseController : IFSM
{
   
    /// <summary>
    /// 当前动画
    /// </summary>
    private AnimationBase CurAnimation;

    /// <summary>
    /// 各状态动画
    /// </summary>
    protected Dictionary<string, AnimationBase> PetAnimationDic;

    public PetAnimBaseController()
    {
          

    }

    public virtual void Enter()
    {
     
        // Each call builds a fresh map with new state objects, replacing the earlier ones.
        PetAnimationDic = new Dictionary<string, AnimationBase>();
        PetAnimationDic.Add("Show", new PetShowFSM());
        PetAnimationDic.Add("Eat", new PetEatFSM());
        PetAnimationDic.Add("Stand", new PetStandFSM());
        PetAnimationDic.Add("Fly", new PetFlyFSM());
      
    }


    public virtual void Execute(float deltaTime)
    {

    }

protected virtual void FixUpdateHandler()
{

}

/// <summary>
/// 改变状态动画
/// </summary>
/// <param name="animation"></param>
public void ChangeStateAnim(AnimationBase animation)
{
    // The current state is null before the first change.
    if (CurAnimation != null)
    {
        CurAnimation.Exit();
    }

    CurAnimation = animation;
    // Choosing the state that is already current runs its Exit and then its Enter again.
    CurAnimation.Enter();
}


    public virtual void Show()
    {
        // The key must match one added in Enter; an unknown key throws KeyNotFoundException.
        ChangeStateAnim(PetAnimationDic["Show"]);
    }

    public virtual void Eat()
    {
        ChangeStateAnim(PetAnimationDic["Eat"]);
    }

    public virtual void Stand()
    {
        ChangeStateAnim(PetAnimationDic["Stand"]);
    }

    public virtual void Fly()
    {
        ChangeStateAnim(PetAnimationDic["Fly"]);
    }

    public void Exit()
    {
      
    }
}
