using UnityEngine;

/// <summary>
/// Calls zavrsioNuzdu once per entry into the state, when the time since entry reaches the clip
/// length.
/// </summary>
public class wcVrataSkriptaZaStanje : StateMachineBehaviour {

	private float entryTime;
	private float exitTime;
	private float durrationOfAnim;
	bool animFinished;
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		animFinished = false;
		entryTime = Time.time;
	}

	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		exitTime = Time.time;
		durrationOfAnim = stateInfo.length;
		float poredjenje = exitTime - entryTime;
		// The 0.01 s margin lets a frame just short of the end count. animFinished blocks further
		// calls until the state is entered again.
		if ((poredjenje>=durrationOfAnim-0.01f) && (!animFinished)) {
			KlonjaRoom2DController.klonjaRoom2DController.zavrsioNuzdu();

			animFinished = true;
		}

	}

	// OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		
	}

	// OnStateIK is called right after Animator.OnAnimatorIK()
	override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
	
	}

}
