using UnityEngine;

/// <summary>
/// Fires the top-position jump callback once, when the state's time reaches its clip length less 10
/// ms.
/// </summary>
public class SkriptaZaSkokNaTopPoziciji : StateMachineBehaviour
{
    float entryTime;
    float exitTime;
    float durrationOfAnim;
    bool animFinished;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animFinished = false;
        entryTime = Time.time;
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        exitTime = Time.time;
        durrationOfAnim = stateInfo.length;

        // This counts real time since entry, so animator speed and state looping are not taken
        // into account.
        float timeSpentInState = exitTime - entryTime;

        // The 10 ms margin lets the callback fire on the last frame even if the state is exited
        // right at the end.
        if (timeSpentInState >= (durrationOfAnim - 0.01f) && !animFinished)
        {
            AnimationController.animationControler.ZavrsioSkokNaTopPoziciji();
            animFinished = true;
        }

    }

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    // OnStateIK is called right after Animator.OnAnimatorIK(). Code that sets up animation IK (inverse kinematics) should be implemented here.
    override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }
}
