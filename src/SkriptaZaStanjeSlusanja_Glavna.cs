/*
 * Keeps a repeating 0.5 second timer while its Animator state runs, counting each tick from the
 * previous one rather than from the entry into the state.
 */
using UnityEngine;

/// <summary>
/// Klasa koja je za stanja u Animatoru.
/// </summary>
public class SkriptaZaStanjeSlusanja_Glavna : StateMachineBehaviour
{
	private float entryTime;
	private float currentTime;
	private float timeSpentInState;
	private float durrationOfAnim;
	
	private float timeToTryToListen;
	
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		entryTime = Time.time;
		durrationOfAnim = stateInfo.length;
		timeToTryToListen = 0.5f;
		Debug.Log("duration of anim is " + durrationOfAnim);
		
	}
	
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		currentTime = Time.time;
		timeSpentInState = currentTime - entryTime;	
		
		if(timeSpentInState >= timeToTryToListen)
		{
			// Resetting entryTime makes the check pass again about 0.5 s later, at roughly 0.5,
			// 1.0 and 1.5 s after entry, for as long as the state lasts.
			entryTime = Time.time;
			
			if(AnimationController.animationControler != null)
			{
			}
		}	
	}
	
	
}
