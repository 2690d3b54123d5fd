/*
 * In the state named "2.Udarac 2", calls AnimationController.VratiSenkuNaPocetnu once, 7.78
 * seconds after entry; any other state does nothing.
 */
using UnityEngine;

public class SkriptaZaStanjeExtendedUdaracUGlavu : StateMachineBehaviour {

	private float entryTime;
	private float exitTime;
	
	private float durrationOfAnim;
	
	private bool animFinished;
	
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		animFinished = false;
	    // Time.time is scaled game time, so a timeScale of 0 also holds back the 7.78 s trigger.
	    entryTime = Time.time;
	}

	
	override public void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		exitTime = Time.time;
				
		float timeSpentInState = exitTime - entryTime;
		
		if(stateInfo.IsName("2.Udarac 2"))
		{
			if(timeSpentInState >= 7.78f && !animFinished)
			{
				animFinished = true;
				AnimationController.animationControler.VratiSenkuNaPocetnu();
			}
		}
	}
	
	
}
