/*
 * Animator state behaviour that notices when certain states have run for one clip length, then
 * tells the tutorial animation controller to chain or finish extended animations. On entry it
 * stores Time.time and the state length and clears a once-per-entry flag. Each update compares the
 * elapsed time against that length and fires at most once per entry.
 */
using UnityEngine;

public class ReturnToIdlePatchTutorial : StateMachineBehaviour {

    float entryTime;
    float exitTime;
    float durrationOfAnim;
    bool patchCommandCalled;
    float differenceEnterExitAnim;

    override public void  OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        patchCommandCalled = false;
        entryTime = Time.time;
        durrationOfAnim = stateInfo.length;

    }


    override public void  OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
       
        
        exitTime = Time.time;
        differenceEnterExitAnim = exitTime - entryTime;

        // For a 2.0 s state this fires on the first update at or after 1.99 s. States not named
        // below keep rechecking every frame without effect.
        if (differenceEnterExitAnim >= durrationOfAnim - 0.01f && !patchCommandCalled)
        {
            if (stateInfo.IsName("24.GladanExt1_c"))
            {
                patchCommandCalled = true;
                KontrolaEkranaHUDTut.animationControler.ZavrsioExtendedGladan();
            }
            else if (stateInfo.IsName("0.STANDARD Idle"))
            {
                patchCommandCalled = true;

                if(EnergyControllerTutorial.cekaKuhinju)
                    KontrolaEkranaHUDTut.animationControler.PustiExtendedAnimaGladan();
                else if(EnergyControllerTutorial.cekaPranjeZuba)
                    KontrolaEkranaHUDTut.animationControler.PustiExtendedPrljaviZubiAnim();
            }
            else if (stateInfo.IsName("48. Kad mu smrdi iz usta"))
            {
                patchCommandCalled = true;
                KontrolaEkranaHUDTut.animationControler.ZavrsioExtendedPrljaviZubi();
            }
        }
    }
}
