/*
 * Dispatches follow-up actions when certain animator states finish playing. On entry it stores the
 * start time and the state's length. On each update it compares elapsed time against that length,
 * and once it is within 0.01 s of the end it picks an action by state name. It then sets
 * patchCommandCalled so the action runs only once per entry. The state "79. Ekran kada raste" also
 * starts a patch at entry using the clip length, and most actions are calls on the shared
 * AnimationController singleton.
 */
using UnityEngine;

public class AnimStateScriptGlavna : StateMachineBehaviour
{

    private float entryTime;
    private float exitTime;
    /// <summary>
    /// Length of the entered state in seconds, read from AnimatorStateInfo at entry; the finishing
    /// threshold is measured against it.
    /// </summary>
    private float durrationOfAnim;

    /// <summary>
    /// Reset on every entry; once true, no later frame of the same visit triggers another action.
    /// </summary>
    private bool patchCommandCalled;

    private int brojProlazaKrozIdle = 0;


	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
    {
         brojProlazaKrozIdle = 0;
         patchCommandCalled = false;
        entryTime = Time.time;
        // Stored once, so the threshold stays fixed at this value for the whole visit.
        durrationOfAnim = stateInfo.length;

        if (stateInfo.IsName("79. Ekran kada raste"))
        {
            AnimationController.animationControler.PokreniPatchZaDuvaljku(durrationOfAnim);
        }
	}

	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        exitTime = Time.time;

        float vremeProtkeOdZapocinjanjaStanja = exitTime - entryTime;

        float ukupno = durrationOfAnim;

        // Example: with a 2 s clip the block first runs on the frame where elapsed time reaches
        // 1.99 s. States not named below match nothing and keep re-checking each frame.
        if (vremeProtkeOdZapocinjanjaStanja >= ukupno - 0.01f && !patchCommandCalled)
        {
            if (stateInfo.IsName("79. Ekran kada raste"))
            { 
                // For this state the animator's own BrojAnimacije integer is set to 0 instead of
                // calling a controller.
                animator.SetInteger("BrojAnimacije",0);
                patchCommandCalled = true; 
            }
            else if (stateInfo.IsName("38.Jede_c"))
                {
                    AnimationController.animationControler.ReakcijaNakonGutanja();
                    patchCommandCalled = true;
                }
                else if (stateInfo.IsName("32.ZavrsioWC_c"))
                {
                    AnimationController.animationControler.ZavrsioSaRadovanjemNakonNuzde();
                    patchCommandCalled = true;
                }
                else if (stateInfo.IsName("62.LevelUp"))
                {
                    AnimationController.animationControler.PustiIdle("LevelUP");
                    patchCommandCalled = true;
                }
                else if (stateInfo.IsName("49.Pukne prstima"))
                {
                    // The WC door's animator gets BrojAnimacije 2 before Sranje is started on the
                    // main controller.
                    KlonjaSobaItemController.klonjaSobaItemController.VrataWc.GetComponent<Animator>().SetInteger("BrojAnimacije", 2);
                    AnimationController.animationControler.Sranje();
                    patchCommandCalled = true;
                }
                else if (stateInfo.IsName("64.Pogleda ljutito"))
                {
                    AnimationController.animationControler.PuknePrstimaDaSeVrataZatvore();
                    patchCommandCalled = true;
                }
                else if (stateInfo.IsName("70.IgraZaChristmas"))
                {
                    AnimationController.animationControler.PokazePoklon();
                    patchCommandCalled = true;
                }
                else if (stateInfo.IsName("77.PokazePoklon"))
                {
                    AnimationController.animationControler.DrziPoklon();
                    patchCommandCalled = true;
                }
                else if (stateInfo.IsName("63.MenjaStajling"))
                {
                    AnimationController.animationControler.PustiMiddleAnimDressUp();
                    patchCommandCalled = true;
                 
                }
                else if (stateInfo.IsName("73.Kad pije napitak"))
                {
                    AnimationController.animationControler.PustiIdle("PopionapitakZaSpavanje");
                    patchCommandCalled = true;
                }
                else if (stateInfo.IsName("41.MiddleAnimDressUp"))
                {
                    // Restarting the timer and leaving patchCommandCalled false makes this call
                    // repeat about once per clip length while the state stays active. For a 3 s
                    // clip it fires at roughly 3 s, 6 s and 9 s.
                    entryTime = Time.time;
                    DressUpSoba.dressUpSoba.PustiExtendedAnimMenjaStylingAkoJeMoguce();
                }
                else if (stateInfo.IsName("78.Sranje"))
                {

                    // Both checks must hold, so the door call happens at whichever comes later:
                    // near the clip end or past 5 s. With a 2 s clip it fires on the first frame
                    // after 5 s.
                    if (vremeProtkeOdZapocinjanjaStanja > 5)
                    {
                        KlonjaSobaItemController.klonjaSobaItemController.VrataWc.GetComponent<Animator>().SetInteger("BrojAnimacije", 1);
                        patchCommandCalled = true;
                    }
                }
                else if (stateInfo.IsName("3.Udarac 3") && vremeProtkeOdZapocinjanjaStanja > 5)
                {
                    // The 5 s requirement is part of the branch condition, so before then this
                    // state matches no branch and the check repeats next frame.
                    AnimationController.animationControler.PustidrugiDeoAnimacijeUdarac3();
                    patchCommandCalled = true;
                }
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
