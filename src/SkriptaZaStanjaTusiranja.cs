/*
 * Drives shower-scene idle behaviour from animator states, chosen per state by two inspector
 * flags. On entry it stores the start time and the clip length. A standard idle asks
 * KontrolaAnimacijaTusiranje for an extended idle after two full lengths, for example at 6 s for a
 * 3 s clip. A return-to-idle state calls PustiIdle once elapsed time reaches the length minus 0.01
 * s. animFinished limits each of these to once per entry.
 */
using UnityEngine;

public class SkriptaZaStanjaTusiranja : StateMachineBehaviour
{

	private float entryTime;
	private float currentTime;
	private float timeSpentInState;
	private float durrationOfAnim;

	private bool animFinished;
	public bool vracaSeUidle;
    public bool isThisStandardIdleAnim;

	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		animFinished = false;

		entryTime = Time.time;

		durrationOfAnim = stateInfo.length;
        Debug.Log("duration of anim is " + durrationOfAnim);
	}

	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {

		currentTime = Time.time;

		timeSpentInState = currentTime - entryTime;
        
        // When both flags are set, the standard-idle branch wins.
        if (isThisStandardIdleAnim)
        {
            if (timeSpentInState >= durrationOfAnim * 2 && !animFinished)
            {
                Debug.Log("PustiOdgovarajuciExtendedIdle");
                KontrolaAnimacijaTusiranje.kontrolaAnimacijaTusiranje.PustiOdgovarajuciExtendedIdle();
                animFinished = true;
            }
        }
        else if (vracaSeUidle)
        {
            if (timeSpentInState >= durrationOfAnim - 0.01f && !animFinished)
            {
                // If the singleton is missing, animFinished stays false and the check repeats on
                // later frames.
                if (KontrolaAnimacijaTusiranje.kontrolaAnimacijaTusiranje != null)
                {
                    KontrolaAnimacijaTusiranje.kontrolaAnimacijaTusiranje.PustiIdle("neko stanje");
                    animFinished = true;
                }
            }
        }
    }
}
