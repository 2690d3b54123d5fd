using UnityEngine;

/// <summary>
/// Drives shadow and star effects at fixed fractions of head punch clips.
/// </summary>
public class AnimStateScriptHeadPunch : StateMachineBehaviour
{

	private float entryTime;
	private float exitTime;

    private float durrationOfAnim;

    private bool shadowStarted;
    private bool shadowStoped;

	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
    {
        shadowStarted = false;
        shadowStoped = false;

		entryTime = Time.time;

        durrationOfAnim = stateInfo.length;


        MainModelController.mainModelController.AnimZvezdice.SetActive(true);
	}

	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {

		exitTime = Time.time;

		float vremeProtkeOdZapocinjanjaStanja = exitTime - entryTime;


        // Shadow starts at 40% and returns at 90%; the else-if means the return fires only on a
        // later frame than the start.
        if (stateInfo.IsName("2.Udarac 2"))
        {
            if (vremeProtkeOdZapocinjanjaStanja > durrationOfAnim*0.4f && !shadowStarted)
            {
                AnimationController.animationControler.PaliSenkuZaPadUdarac2();
                shadowStarted = true;
            }
            else if (vremeProtkeOdZapocinjanjaStanja > durrationOfAnim*0.9f && !shadowStoped)
            {
                AnimationController.animationControler.VratiSenkuNaPocetnu();
                shadowStoped = true;
            }
        }

        else if (stateInfo.IsName("3.Udarac 3"))
        {
            // Only starts the shadow; the return happens in state 75, the second part of this
            // punch.
            if (vremeProtkeOdZapocinjanjaStanja > durrationOfAnim * 0.8f && !shadowStarted)
            {
                AnimationController.animationControler.PaliSenkuZaPadUdarac3();
                shadowStarted = true;
            }
        }

        else if (stateInfo.IsName("75. Udarac3_drugideoAnimacije"))
        {
            if (vremeProtkeOdZapocinjanjaStanja > durrationOfAnim * 0.7f && !shadowStoped)
            {
                AnimationController.animationControler.VratiSenkuNaPocetnu();
                shadowStoped = true;
            }
        }
    }

	// OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
    {
	
	}

	// OnStateIK is called right after Animator.OnAnimatorIK(). Code that sets up animation IK (inverse kinematics) should be implemented here.
   override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
   {
	
	}
}
