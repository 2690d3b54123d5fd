using UnityEngine;

public class SkriptaZaStanjeRasteMaliKarakter : StateMachineBehaviour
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
		Debug.LogError("------> OnStateEnter current time in ms " + entryTime);
	}

	// OnStateUpdate is called before OnStateUpdate is called on any state inside this state machine
	override public void	OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		exitTime = Time.time;
		Debug.LogError("------> OnStateExit current time in ms " + exitTime);
		durrationOfAnim = stateInfo.length;
		
		float timeSpentInState = exitTime - entryTime;
		// This runs once per entry, at the clip length minus 0.01 s. Ending state B sets
		// AnimaRaste to 1 and ending state A sets it to 0. Any other state leaves the parameter
		// unchanged but still sets the flag.
		if(timeSpentInState >=  durrationOfAnim - 0.01f && !animFinished)
		{
			Debug.LogError("------> OnStateExit current time in ms " + exitTime);
			
			// povaratak na male
			if(stateInfo.IsName("RasteMaliKarakterB"))
			{
				// ovde vratim na malu animaciju
				animator.SetInteger("AnimaRaste",1);
			}
			// idu na velike
			else	
			if(stateInfo.IsName("RasteMaliKarakterA"))
			{
				animator.SetInteger("AnimaRaste",0);
			}
			animFinished = true;
		}
	}

	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
	}

	// OnStateIK is called before OnStateIK is called on any state inside this state machine
	override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
	}
}
