using UnityEngine;

public class SkriptaZaStanjeGutanja : StateMachineBehaviour {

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
	override public void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		exitTime = Time.time;
		durrationOfAnim = stateInfo.length;
		
		float timeSpentInState = exitTime - entryTime;
		// ReakcijaNakonGutanja runs once per entry, 0.01 s before the clip length, so a 0.8 s clip
		// triggers at 0.79 s. Re-entering the state clears the flag and allows another call.
		if(timeSpentInState >=  durrationOfAnim - 0.01f && !animFinished)
		{
			AnimationController.animationControler.ReakcijaNakonGutanja();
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
