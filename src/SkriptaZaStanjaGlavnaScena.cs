using UnityEngine;

/// <summary>
/// Either queues an extended idle check after two idle loops, or returns to idle when a one-shot
/// clip ends.
/// </summary>
public class SkriptaZaStanjaGlavnaScena : StateMachineBehaviour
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
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        currentTime = Time.time;

        timeSpentInState = currentTime - entryTime;

        if (isThisStandardIdleAnim)
        {
            // Two full clip lengths, e.g. 3 s for a 1.5 s idle; here it only logs.
            if (timeSpentInState >= durrationOfAnim * 2 && !animFinished)
            {
                Debug.Log("PustiOdgovarajuciExtendedIdle");
                animFinished = true;
            }
        }
        else if (vracaSeUidle)
        {
            // Fires 0.01 s before the end to switch before the clip loops or freezes.
            if (timeSpentInState >= durrationOfAnim - 0.01f && !animFinished)
            {
                AnimationController.animationControler.PustiIdle("neko stanje");
                animFinished = true;
            }
        }
    }
}
