/*
 * Keeps sound 12 looping while this animator state runs. The first update after entering stops and
 * restarts the loop, and every update after a full clip length has passed since the last restart
 * does the same.
 */
using UnityEngine;

public class SkriptaZaPustanjeZvukaCetkice : StateMachineBehaviour
{

    float entryTime;
    float exitTime;
    float durrationOfAnim;
    float currentTime;
    float timeSpentInState;
    bool inicijalnoPustanjeZvuka;



    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        inicijalnoPustanjeZvuka = true;

        entryTime = Time.time;
        durrationOfAnim = stateInfo.length;
    }


    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        currentTime = Time.time;

        timeSpentInState = currentTime - entryTime;

        if (inicijalnoPustanjeZvuka)
        {
            inicijalnoPustanjeZvuka = false;

            SoundController.soundController.ZaustaviJedanZvuk(12);
            SoundController.soundController.PustiLoop(12);
        }
        else if (timeSpentInState >= durrationOfAnim)
        {
            // Moving entryTime to now makes the restart repeat once per clip length; for example,
            // a 1.5 s clip restarts the loop at about 1.5 s, 3 s and 4.5 s.
            entryTime = currentTime;
            SoundController.soundController.ZaustaviJedanZvuk(12);
            SoundController.soundController.PustiLoop(12);
        }

    }
}
