/*
 * Waits for each Animator state's clip to finish, then tells KontrolaAnimacija_PranjeZuba what to
 * play next: PosaljiPoljubac after "77.UzmiVoduPljuni", and PustiIdle after any other state.
 */
using UnityEngine;

public class SkriptaZaStanjaScenaPranjaZuba : StateMachineBehaviour {
	
	private float entryTime;
	private float exitTime;
	private float durrationOfAnim;
	
	private bool animFinished;
	
	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		animFinished = false;
	    entryTime = Time.time;
				
	}
	
	override public void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		
		exitTime = Time.time;
		durrationOfAnim = stateInfo.length;
		
		float timeSpentInState = exitTime - entryTime;
		
		// Fires once per entry, 0.01 s before the clip length is reached. With a 2 s clip it fires
		// on the first update at 1.99 s or later, and animFinished blocks any repeat.
		if(timeSpentInState >=  durrationOfAnim - 0.01f && !animFinished)
		{
			if(stateInfo.IsName("77.UzmiVoduPljuni"))
			{
				KontrolaAnimacija_PranjeZuba.kontrolaAnimacija_PranjeZuba.PosaljiPoljubac();
				animFinished = true;
			}
			else
			{		
				KontrolaAnimacija_PranjeZuba.kontrolaAnimacija_PranjeZuba.PustiIdle();
				animFinished = true;
			}
		}
	}
	
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		
	}
	
	override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		
	}
}
