/*
 * On entering the state, passes the state's length to the shared AnimationController if one is
 * set.
 */
using UnityEngine;

public class ReturnToIdlePatch : StateMachineBehaviour {

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if(AnimationController.animationControler != null){
			AnimationController.animationControler.VratiUIdlePoPotrebi(stateInfo.length);
		}
	}
}
