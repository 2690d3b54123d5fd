using UnityEngine;

public class SkriptaZaStanjeGolicanjePercetom : StateMachineBehaviour
{
	
	
	private float entryTime;
	private float exitTime;
	
	private float durrationOfAnim;
	
	private bool animFinished;
	
	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		animFinished = false;
	    entryTime = Time.time;
	}

		// OnStateUpdate is called before OnStateUpdate is called on any state inside this state machine
	override public void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		exitTime = Time.time;
		// The length is read from the current state on every update, not stored on entry.
		durrationOfAnim = stateInfo.length;
		
		float timeSpentInState = exitTime - entryTime;
		// This triggers at the clip length minus 0.01 s. The flag keeps the loop start from
		// repeating on later updates until the state is entered again.
		if(timeSpentInState >=  durrationOfAnim - 0.01f && !animFinished)
		{
			AnimationController.animationControler.PokreniLoopGilickanjePercetom();
			animFinished = true;
		}
	}

	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
	}

	// OnStateIK is called before OnStateIK is called on any state inside this state machine
	override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
	}
}
