/*
 * Drives the pet's eat animation by setting and clearing an Animator trigger.
 */
using UnityEngine;

public class PetEatFSM : AnimationBase {

    public PetEatFSM()
    {
    }

	// Use this for initialization
    public override void Enter()
    {
        // The Animator is looked up again on every entry from the currently running pet.
        BaseAnimator = SingletonNoMono<PetService>.Instance.GetRunningPet().transform.GetComponent<Animator>();
        BaseAnimator.SetTrigger("EatTrigger");


    }

    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);
    }

    public override void Exit()
    {

        base.Exit();
        // Resetting stops an unconsumed trigger from firing later.
        BaseAnimator.ResetTrigger("EatTrigger");
    }


    
}
