using UnityEngine;

public class SkriptaZaStanjeKadaUhvatiIgracku : StateMachineBehaviour
{

	private float entryTime;
	private float exitTime;
	
	private float durrationOfAnim;
	
	private bool animFinished;
	
	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		animFinished = false;
	    entryTime = Time.time;
		Debug.Log("Poceo sa stanjem uhvati medu");
		
	}

	// OnStateUpdate is called before OnStateUpdate is called on any state inside this state machine
	override public void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		exitTime = Time.time;
		durrationOfAnim = stateInfo.length;
		
		float timeSpentInState = exitTime - entryTime;
		if(timeSpentInState >=  durrationOfAnim - 0.01f && !animFinished)
		{
			animFinished = true;
		}
	}

	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		Debug.Log("Zavrsio sa stanjem uhvati medu");
		// The follow-up is tied to leaving the state, not to the timer. PaliMeduNakonHvatanja
		// therefore also runs when a transition cuts the clip short.
		AnimationController.animationControler.PaliMeduNakonHvatanja();
		
	}

	// OnStateIK is called before OnStateIK is called on any state inside this state machine
	override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
	}
}
