/*
 * An animator state behaviour that, while its state runs, calls UkljuciSlusanje on the static
 * brushing controller about every 0.3 s.
 */
using UnityEngine;

public class SkriptaZaStanjeSlusanja_PranjeZuba : StateMachineBehaviour
{
    float entryTime;
    float currentTime;
    float timeSpentInState;
    float durrationOfAnim;
    float timeToTryToListen;
    
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        entryTime = Time.time;
        // The clip length is only logged; the timing uses the fixed 0.3 s.
        durrationOfAnim = stateInfo.length;
        timeToTryToListen = 0.3f;
        Debug.Log("duration of anim is " + durrationOfAnim);
       
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        currentTime = Time.time;
        timeSpentInState = currentTime - entryTime;

        if (timeSpentInState >= timeToTryToListen)
        {
            // Resetting the start time makes the call repeat; at 60 fps it fires on the first
            // frame at or past 0.3 s, about every 18 to 19 frames.
            entryTime = Time.time;

            if (KontrolaAnimacija_PranjeZuba.kontrolaAnimacija_PranjeZuba != null) 
            {
                KontrolaAnimacija_PranjeZuba.kontrolaAnimacija_PranjeZuba.UkljuciSlusanje("bilosta");
            }
        }
    }

}
