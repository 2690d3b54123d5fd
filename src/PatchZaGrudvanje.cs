using UnityEngine;

/// <summary>
/// Fires snowball events at set points of the "76.Grudvanje" state, timed in seconds from state
/// entry.
/// </summary>
public class PatchZaGrudvanje : StateMachineBehaviour 
{

	private float entryTime;
	private float exitTime;
	private float durrationOfAnim;
	
	
	private bool patchCommandCalled1 = false;

	private bool patchCommandCalled2 = false;
	
	private int brojProlazaKrozIdle =0;
	

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{				
		// Reset on every entry, so each throw fires both events exactly once.
		brojProlazaKrozIdle = 0;
		patchCommandCalled1 = false;
		patchCommandCalled2 = false;
		entryTime = Time.time;
		durrationOfAnim = stateInfo.length; 
		AnimationController.animationControler.UpaliOsnovnuGrudvu();
		
	}

	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{		
		exitTime = Time.time;
		// Uses Time.time, so a change in animator speed shifts the events against the clip.
		float diff = exitTime - entryTime;

		
		
		
		//proveravam ime animator state-a 
		if( stateInfo.IsName("76.Grudvanje"))
		{
			// At 8% of the length particles start, and at 53% one snowball is removed. For a 2 s
			// clip that is 0.16 s and 1.06 s.
			if(diff >= durrationOfAnim*0.08f && !patchCommandCalled2)
			{
				patchCommandCalled2= true;
				//pokrecem partikle grudve ukoliko je ruka to kucnula
				AnimationController.animationControler.PartikliGrudva();
			}
			
			if(diff >= durrationOfAnim*0.53f && !patchCommandCalled1)
			{
				
				patchCommandCalled1 = true;
				//uklanjam jednu grudvu.
				AnimationController.animationControler.VratiGrudvu();
				
			}	
		}
	}



	// OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		
	}

	// OnStateIK is called right after Animator.OnAnimatorIK()
	override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
	}

	
}
