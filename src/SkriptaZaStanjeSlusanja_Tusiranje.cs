using UnityEngine;


/// <summary>
/// While the Animator stays in this state, listening is requested every 0.3 s of Time.time;
/// UkljuciSlusanje still decides whether it turns on.
/// </summary>
public class SkriptaZaStanjeSlusanja_Tusiranje : StateMachineBehaviour {

    float entryTime;
    float currentTime;
    float timeSpentInState;
    float durrationOfAnim;
    float timeToTryToListen;
    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        entryTime = Time.time;
        durrationOfAnim = stateInfo.length;

        timeToTryToListen = 0.3f;

        Debug.Log("duration of anim is " + durrationOfAnim);
    }

    // OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        currentTime = Time.time;
        timeSpentInState = currentTime - entryTime;

        if (timeSpentInState >= timeToTryToListen)
        {
            // Resetting entryTime makes the request repeat every 0.3 s rather than fire once.
            entryTime = Time.time;
            // The static may be unset when this Animator runs outside the shower scene.
            if (KontrolaAnimacijaTusiranje.kontrolaAnimacijaTusiranje != null)
            {
                KontrolaAnimacijaTusiranje.kontrolaAnimacijaTusiranje.UkljuciSlusanje("bilosta");
            }
        }

        

    }
}
