using UnityEngine;

/// <summary>
/// Klasa koja je za stanja u Animatoru. Sluzi za playere iz scene Igranje
/// </summary>
public class SkriptaZaStanjaIgranja  : StateMachineBehaviour
{
	/// <summary>
	/// Timing is kept per behaviour instance; OnStateEnter resets the clock and the flag on every
	/// entry, so each entry gets one callback.
	/// </summary>
	private float entryTime;
	private float currentTime;
	private float timeSpentInState;
	private float durrationOfAnim;
	
	private bool	animFinished;
	
	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		animFinished = false;
	    entryTime = Time.time;
		durrationOfAnim = stateInfo.length;
		Debug.Log("duration of anim is " + durrationOfAnim);
	}
	
	// OnStateUpdate is called before OnStateUpdate is called on any state inside this state machine
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
			currentTime = Time.time;
			timeSpentInState = currentTime - entryTime;
		
		// The two Igranje states wait three clip lengths plus half a second, so a 2 s clip returns
		// to idle at 6.5 s. Every other state waits one clip length.
		float requiredTime = durrationOfAnim;
		if(stateInfo.IsName("52.Igranje1_c") || stateInfo.IsName("53.Igranje2_c"))
		{
			requiredTime = durrationOfAnim * 3.0f + 0.5f;
		}
		if(timeSpentInState >= requiredTime && !animFinished)
		{
			AnimationController.animationControler.PustiIdle("izIgranja");
			animFinished = true;
		}	
	}
}
