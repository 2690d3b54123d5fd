/*
 * Waits in an Animator state until its clip has played through, then calls
 * AnimationController.PokreniLoopFunnyHeadPunch once for each entry into the state.
 */
using UnityEngine;
/// <summary>
/// Klasa za stanje iz animatora za glavni karakter. Udarac u glavu ZA
/// </summary>
public class SkriptaZaStanjeFuunyHeadPunch : StateMachineBehaviour {

	private float entryTime;
	private float exitTime;
	
	private float durrationOfAnim;
	
	private bool animFinished;
	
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
		// The length is read on every update. With a 1.5 s clip, the call happens on the first
		// update at 1.49 s or later.
		if(timeSpentInState >=  durrationOfAnim - 0.01f && !animFinished)
		{
			AnimationController.animationControler.PokreniLoopFunnyHeadPunch();
			animFinished = true;
		}
	}
	
	
}
