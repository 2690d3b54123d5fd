/*
 * Runs the kitchen room: when enabled it places the shared 3D model and camera, picks an entry
 * animation and refreshes the new-item badges, and while active it reads pointer input every
 * frame. A press raycasts through the HUD camera and the main camera, and the release handling
 * depends on what the press found. A press can lead to a HUD button click, a head tap or swipe, or
 * a drag of a food object. Dragging food moves it with the pointer and turns the avatar's head
 * toward it. On release the code decides whether the food was eaten and then applies energy
 * changes, sounds, analytics and mission progress. The arrow buttons shift the plates and set a
 * head-turn offset that Update eases back to zero over the next frames.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using System;
using ArabicSupport;

public class KitchenRoom2DController : MonoBehaviour
{
    public GameObject[] dugmiciZaGasenjePriscreenShootu;
    public GameObject efekatHrana;
    public KontrolaHraneNova kontrolaHrane;
    public Animator[] tanjiriAnim;
    /// <summary>
    /// Object names hit at press time by the HUD-camera and main-camera raycasts. They are kept
    /// until release, and a click only counts when the release hits the same name.
    /// </summary>
    private string rez2dKamera, rez3dKamera;
    /// <summary>
    /// Name of the object pressed, stored by AnimacijaDugmeta on press so that the release clears
    /// the pressed state on that same object, wherever the pointer ends up.
    /// </summary>
    private string pom=string.Empty;
    private bool PoceoSwipe = false; //zbog rotiranja deda mraza i glave
    private bool PoceoSwipePrazno = false; //svaki izmedju dogadjaj koji onda ignoriso u odnosu na svajp
    private bool PoceoGlava = false; //zbog rotiranja deda mraza i glave
    /// <summary>
    /// Pointer positions in screen pixels at press and release. Every swipe test compares the
    /// difference between them against Sirina / 5.
    /// </summary>
    private Vector3 PozicijaMisPocetna;
    private Vector3 PozicijaMisKrajnja;
    /// <summary>
    /// Screen width in pixels, read once in Start. A fifth of it is the swipe threshold on both
    /// axes, so a 1080-wide screen needs a move of more than 216 px.
    /// </summary>
    private float Sirina;
    private float granica=1;

    /// <summary>
    /// True from a press on a food object until the release, and read every frame by Update.
    /// pocetnaPozHrana holds where the dragged food started, and that position is restored on
    /// release or disable.
    /// </summary>
    private bool poceoHrana;
    private Vector3 pocetnaPozHrana;
    /// <summary>
    /// Distance in world x/y between the pointer and pozicijaUsta, recomputed every frame while
    /// dragging. ZavrshioJeHranu reads it, and a value under 0.85 counts as reaching the mouth.
    /// </summary>
    private float razdaljinaOdUsta;
    private Transform hranaJedna;
    public Transform pozicijaUsta;
    private Animator avatarAnim;
    /// <summary>
    /// Latches the first refusal during a drag, so NeceViseDajede and the bubble fire once rather
    /// than every frame. ZavrshioJeHranu clears it.
    /// </summary>
    private bool neceDaJede;
    private bool prekoGranice;
    private float brzinaKretanja;
    /// <summary>
    /// Static flag set when DressUpDugme is clicked and cleared again in OnEnable, so other code
    /// can tell that the dress-up screen was opened from this room.
    /// </summary>
    public static bool DressUpIzKuhinje;
    public GameObject friziderDugme;
    /// <summary>
    /// Time.time at the press on a food object. A release within 0.2 s with no pointer movement is
    /// handled as a tap.
    /// </summary>
    private float vremeZaMerenjeKlika;
    /// <summary>
    /// Counts HranaFast0 eaten while Komunikacija.ImaNet is true. It is never reset or saved, so
    /// the achievement call fires once per instance, on the second one.
    /// </summary>
    private int brojacHambureg;
    /// <summary>
    /// Head-turn offset set to +7 or -7 by the arrow buttons. While lerpujPogled is true, Update
    /// eases it toward 0.
    /// </summary>
    private float PozicijaPogledaHranaTanjir;
    private bool lerpujPogled;

    public static KitchenRoom2DController kitchenRoom2DController = null;

    //procedura za podesavanje modela i ostale stvari u zavisnosti od svake ce biti razlicita
    void PodesiModelIKameru()
    {
        // The model is placed before the camera. Both use fixed values from MainSetterController
        // for this room.
        PodesiModel();
        PodesiKameruZaSobu();
    }

    /// <summary>
    /// procedura za podesavanje samo modela za koji se gleda 
    /// </summary>
    void PodesiModel()
    {
        MainModelController.mainModelController.gameObject.SetActive(true);
        // Picks the position, scale and mouth point for whichever of the four scenes is loaded. If
        // none matches, those three are left unchanged, but the rotation below is still applied.
        if (Application.loadedLevel == MainSetterController.babySanta_MainScene_Index)
        {
            Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMainModelKuhinjaSobaBaby;
            Scene3dController.scene3dController.mainModelScaleGO.transform.localScale = MainSetterController.ScaleBabyKuhinjaSoba;
            // pozicijaUsta is the target that dragged food is measured against, so it has to move
            // with each model size.
            pozicijaUsta.localPosition=MainSetterController.pozicijaUstaKuhinjaSobaBaby;
        }
        else if (Application.loadedLevel == MainSetterController.boySanta_MainScene_Index)
        {
            Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMainModelKuhinjaSobaBoy;
            Scene3dController.scene3dController.mainModelScaleGO.transform.localScale = MainSetterController.ScaleBoyKuhinjaSoba;
            pozicijaUsta.localPosition = MainSetterController.pozicijaUstaKuhinjaSobaBoy;
        }
        else if (Application.loadedLevel == MainSetterController.manSanta_MainScene_Index)
        {
            Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMainModelKuhinjaSobaMan;
            Scene3dController.scene3dController.mainModelScaleGO.transform.localScale = MainSetterController.ScaleManKuhinjaSoba;
            pozicijaUsta.localPosition = MainSetterController.pozicijaUstaKuhinjaSobaMan;
        }
        else if (Application.loadedLevel == MainSetterController.granpaSanta_MainScene_Index)
        {
            Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMainModelKuhinjaSobaGranpa;
            Scene3dController.scene3dController.mainModelScaleGO.transform.localScale = MainSetterController.ScaleGranpaKuhinjaSoba;
            pozicijaUsta.localPosition = MainSetterController.pozicijaUstaKuhinjaSobaGranpa;
        }

        Scene3dController.scene3dController.mainModelRotationGO.transform.eulerAngles = MainSetterController.RotacijaMainModelKuhinjaSoba;
    }

    /// <summary>
    /// procedura za podesavanje kamere u sobi
    /// </summary>
    void PodesiKameruZaSobu()
    {
        Scene3dController.scene3dController.mainCamera.transform.localPosition = MainSetterController.PozKamereKuhinjaSoba;
        Scene3dController.scene3dController.mainCamera.fieldOfView = MainSetterController.fieldOfViewKamereKuhinjaSoba;
        Scene3dController.scene3dController.mainCamera.transform.eulerAngles = MainSetterController.RotacijaKamereKuhinjaSoba;
    }

    // Use this for initialization
    void OnEnable()
    {
        // Runs every time the room becomes active, not only the first time. It resets the dress-up
        // flag, then lays out the model and camera before the room object and animations are
        // switched on.
        MainSetterController.PogasiEffectsPotionsParrent();
        DressUpIzKuhinje = false;
        RenderSettings.ambientLight = Color.white;

        PodesiModelIKameru();
        MutualItems2DRoomsController.mutualItems2DRoomsController.aktivnaSobaKuhinja.SetActive(true);

        // A pending level-up animation takes priority over the room's normal entry animation. The
        // static flag is consumed so that it plays only once.
        if (LevelUpEkran.posleLevelUp == false)
        {
            PustiAnimacijuAkojeEnergijaSobePuna(); 
        }
        else
        {
            LevelUpEkran.posleLevelUp = false;
            AnimationController.animationControler.LevelUpAnim();
        }
        PodesiNotifikacijeNovihStvariDressUp();
        PodesiNotifikacijeNovihStvariDecorKuhinja();
        // On the first visit ever, the key is written and the fridge button starts blinking. The
        // blinking stops when PotionsDugme is clicked.
        if (PlayerPrefs.HasKey("prviputkuhinja") == false)
        {
            PlayerPrefs.SetString("prviputkuhinja", "sss");
            friziderDugme.GetComponent<Animator>().SetBool("treperiDugme", true);
        }
        // Started by name so it can be matched by string. The button setup runs after a short
        // delay instead of directly in OnEnable.
        StartCoroutine("PodesiDugmice");
    }

    IEnumerator PodesiDugmice()
    {
        // Waits 0.05 s before asking DugmiciSredina to lay out the energy buttons.
        yield return new WaitForSeconds(0.05f);
        MutualItems2DRoomsController.mutualItems2DRoomsController.dugmiciEnergije.GetComponent<DugmiciSredina>().PodesiDugmice();
    }

    void OnDisable()
    {
        // Saves preferences before leaving the room. If a food drag is still in progress, the food
        // is put back at its start so it doesn't stay where the pointer left it.
        PlayerPrefs.Save();
        if (poceoHrana)
        {
            poceoHrana = false;
            hranaJedna.position = pocetnaPozHrana;
        }
        StopCoroutine("ZvukNaHranu");
        StopCoroutine("IspitajDaLiJeKlik");

        // Hides the shared kitchen room object only if it still exists and is active, which avoids
        // touching a destroyed object during teardown.
        if (MutualItems2DRoomsController.mutualItems2DRoomsController.aktivnaSobaKuhinja != null)
        {
            if (MutualItems2DRoomsController.mutualItems2DRoomsController.aktivnaSobaKuhinja.activeInHierarchy == true)
            {
                MutualItems2DRoomsController.mutualItems2DRoomsController.aktivnaSobaKuhinja.SetActive(false);
            }
        }

        SoundController.soundController.ZaustaviSveZvuke();
    }

    // Use this for initialization
    void Start()
    {
        // The avatar Animator and screen width are cached once here. Update, the look-easing code
        // and every swipe test depend on them.
        avatarAnim = MainModelController.mainModelController.GetComponent<Animator>();
        Sirina = Screen.width;
    }

    private void PustiAnimacijuAkojeEnergijaSobePuna()
    {
        // Chooses one entry animation in priority order: outfit change, then decor change, then
        // idle. Each static flag is cleared when it is used so that it plays once. The idle name
        // depends on whether kitchen energy is exactly 100.
        if (AnimationController.PromenioOutfit)
        {
            AnimationController.PromenioOutfit = false;
            AnimationController.animationControler.PromenioOutfitAnim();
        }
        else if (AnimationController.RadujeSeZbogPromeneDekora)
        {
            AnimationController.RadujeSeZbogPromeneDekora = false;
            AnimationController.animationControler.RadujeSeZbogPromeneDekoraAnim();
        }
        else
        {
            if (EnergyController.energyController.VratiEnergijuKuhinja() == 100)
            {
                AnimationController.animationControler.PustiIdle("promenaSobe");
            }
            else
            {
                AnimationController.animationControler.PustiIdle("KuhinjaSoba - Idle");
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (lerpujPogled)
        {
            // Eases the offset 20% toward zero each frame. From 7 it goes 5.6, 4.48 and so on,
            // dropping below 0.2 after 16 frames, when the look ends and the idle is restarted.
            // The head parameter is the offset divided by -1.5, so 7 gives about -4.67.
            PozicijaPogledaHranaTanjir=Mathf.Lerp(PozicijaPogledaHranaTanjir,0,0.2f);
            avatarAnim.SetFloat("PozicijaGlaveVodoravno",PozicijaPogledaHranaTanjir/-1.5f);
            avatarAnim.SetFloat("PozicijaGlaveUspravno",-0.3f);
            if (Mathf.Abs(PozicijaPogledaHranaTanjir) < 0.2f)
            {
                lerpujPogled = false;
                AnimationController.animationControler.PustiIdle("ZavrsioSaPogledomNaHranu");
            }
        }
        // The back key never quits from here. It first sends a dismiss message to the object named
        // Komunikacija when that flag is set. Otherwise, with no dialog open, it has
        // EnergyController record the exit state.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost == true)
            {
                GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                if (Dialogs2DController.aktivanDijalog == false)
                {
                    Debug.Log("ugasi igricu iz Kuhinje");
                    EnergyController.energyController.ZapamtiNaIzlazuIzIgre();   //kad pritisne escape/back
                }
            }
        }

        // On press, both raycasts are stored and the hit button is animated as pressed. A press on
        // empty HUD space (and only when not sick) is routed to the 3D targets. A press on a HUD
        // object whose name contains Hrana starts a food drag.
        if (Input.GetMouseButtonDown(0))
        {
            AnimationController.animationControler.UgasiSlushanje();
            PozicijaMisPocetna = Input.mousePosition;
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera,0);
            if ((string.Compare(rez2dKamera, string.Empty) == 0) && (!EnergyController.bolestanJe))
            {
                if (string.Compare(rez3dKamera, "GlavaKol") == 0)
                {
                    PoceoGlava = true;
                } 
                else if (string.Compare(rez3dKamera, "GlavaKol") == 0)
                {
                    PoceoSwipe = true;
                }else if (string.Compare(rez3dKamera, string.Empty) == 0)
                {
                    PoceoSwipePrazno = true;
                }
              
            }
            else if (rez2dKamera.Contains("Hrana"))
            {
                vremeZaMerenjeKlika = Time.time;
                // The drag works on the object found by name, so this expects exactly one active
                // object with that name. Its current position is stored so it can be restored
                // later.
                hranaJedna = GameObject.Find(rez2dKamera).transform;
                pocetnaPozHrana = hranaJedna.position;

                poceoHrana = true;
                PoceoJeHranu();
            }
        }


        if (poceoHrana)
        {
            Vector3 pom2 = hranaJedna.position;
            // Moves the food to the pointer projected 10 units in front of the HUD camera, so it
            // follows the finger for as long as the button is held.
            hranaJedna.position = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));

            Vector2 posUsta = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
            Vector3 pom = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(Input.mousePosition);
            Vector2 posFood = new Vector2(pom.x, pom.y);
            float diffX = posFood.x - posUsta.x;
            float diffY = posFood.y - posUsta.y;
            razdaljinaOdUsta = Vector2.Distance(posUsta, posFood);

            // Refusal checks run every frame of a drag, but neceDaJede makes each refusal fire
            // once. Potions skip both refusals, so they can be given even when the other needs
            // block eating.
            if ((EnergyController.energyController.VratiEnergijuKupatilo() <= 5) && (!neceDaJede) && (!hranaJedna.name.Contains("HranaPotions")))
            {
                if (EnergyController.pishkiMuSe)
                {
                    ScreenFlowController.screenFlowController.UpaliBubble(11);
                }
                else if (EnergyController.prljavJe)
                {
                    ScreenFlowController.screenFlowController.UpaliBubble(2);
                }
                
                neceDaJede = true;
                AnimationController.animationControler.NeceViseDajede();
            }
            else if ((EnergyController.bolestanJe) && (!neceDaJede) && (!hranaJedna.name.Contains("HranaPotions")))
            {
                neceDaJede = true;
                AnimationController.animationControler.NeceViseDajede();
            }
            else
                if (EnergyController.energyController.VratiEnergijuKuhinja() < 100 || hranaJedna.name.Contains("HranaPotions"))
                {
                    avatarAnim.SetFloat("PozicijaGlaveVodoravno", diffX / -1.5f);
                    avatarAnim.SetFloat("PozicijaGlaveUspravno", diffY / 1.5f);
                }
                else
                {
                    // When full, a pointer within 0.5 of mouth height uses 2 / diffX for the
                    // horizontal value, which grows as the food nears the mouth: a diffX of 4
                    // gives 0.5, and a diffX of 1 gives 2.
                    if ((diffY > -0.5f) && (diffY < 0.5f))
                    {
                        avatarAnim.SetFloat("PozicijaGlaveVodoravno", 2/diffX);
                        avatarAnim.SetFloat("PozicijaGlaveUspravno", diffY);
                    }
                    else
                    {
                        avatarAnim.SetFloat("PozicijaGlaveVodoravno", diffX);
                        avatarAnim.SetFloat("PozicijaGlaveUspravno", diffY);
                    }
                }
        }
        

        //kad se dize prst
        if (Input.GetMouseButtonUp(0))
        {
            // On release, both raycasts run again. A food drag is always finished first.
            // Otherwise, swipe, head and 3D clicks need the press to have started on empty HUD
            // space, and a HUD click needs the press and release to hit the same name.
            PozicijaMisKrajnja = Input.mousePosition;
            string etestStringA = RaycastFunct2DCamera(Input.mousePosition);
            string etestStringB = RaycastFunct3DCamera(Input.mousePosition);

            if (poceoHrana)
            {
                ZavrshioJeHranu();
                poceoHrana = false;
            }
            else if ((string.Compare(rez2dKamera, string.Empty) == 0) && !EnergyController.bolestanJe)
            {
                if (PoceoSwipe)
                {
                    ZavrshiSwipe();
                }
                else if (PoceoSwipePrazno)
                {
                    ZavrshiSwipePrazno();
                }
                else if (PoceoGlava)
                {
                    Glava();
                }else if (string.Compare(rez3dKamera, etestStringB) == 0)
                {
                    KlikNa3DObjekat(etestStringB);
                }
            }
            else if (string.Compare(rez2dKamera, etestStringA) == 0)
            {
                KlikNa2DObjekat(etestStringA);
            }
            
            // Clears the pressed state on the object stored at press time, whichever branch ran
            // above.
            AnimacijaDugmeta(rez2dKamera,1);
        }
    }


    /// <summary>
    /// Clears its own flag, then only logs the direction of a horizontal swipe that starts on empty
    /// space. A vertical swipe passes IspitivanjeSvajpa but logs nothing.
    /// </summary>
    private void ZavrshiSwipePrazno()
    {
        PoceoSwipePrazno = false;
        PozicijaMisKrajnja = Input.mousePosition;
        if (IspitivanjeSvajpa())
        {
            if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
            {
                Debug.Log("Swipe Prazno LEVO");
            }
            else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
            {
                Debug.Log("Swipe Prazno DESNO");
            }
        }
    }

    void PoceoJeHranu()
    {
        // Called right after the drag starts. Below 100 kitchen energy, or for a potion, it sets
        // animation 37; a full avatar gets the refusal animation instead. It finds the food by
        // name again and refreshes the start position.
        AnimationController.animationControler.ZaustaviCekanje(0);
        hranaJedna = GameObject.Find(rez2dKamera).transform;
        if ((EnergyController.energyController.VratiEnergijuKuhinja() < 100) || (hranaJedna.name.Contains("HranaPotions")))
        {
            avatarAnim.SetInteger("BrojAnimacije", 37);
        }
        else
        {
            AnimationController.animationControler.NeceViseDajede();
        }
        Debug.Log("PoceoJeHranu " + GameObject.Find(rez2dKamera).gameObject.name);
        pocetnaPozHrana = hranaJedna.position;
    }

    void ZavrshioJeHranu()
    {
        // A tap needs a release within 0.2 s and under 0.5 px of movement (both positions are in
        // screen pixels), and no head-look easing in progress. A tap eats without bringing the
        // food to the mouth. Any other release falls to the distance check below.
        if (((Time.time - vremeZaMerenjeKlika) < 0.2f) && (!lerpujPogled) && (Vector3.Magnitude(PozicijaMisPocetna - PozicijaMisKrajnja) < 0.5f))
        {
            // A potion is always consumed: the sound and effect are applied, the object is
            // returned to its start, hidden, and reported to kontrolaHrane.
            if (hranaJedna.name.Contains("HranaPotions"))
            {
                PojeoHranuSaImenom(hranaJedna.name);
                hranaJedna.position = pocetnaPozHrana;
                AnimationController.animationControler.JedeKrace();
                Debug.Log("PojeoJeHranu generishi drugu ako ima");
                hranaJedna.gameObject.SetActive(false);
                kontrolaHrane.PojeoHranu(hranaJedna.name);
            }
            else
            {
                // Ordinary food is eaten only below 100 kitchen energy, with bathroom energy above
                // 5, and when not sick. Eating spends 2 bathroom, 2 teeth and 1 cleanliness energy
                // and shows the effect at the food's start point.
                if ((EnergyController.energyController.VratiEnergijuKuhinja() < 100) && (EnergyController.energyController.VratiEnergijuKupatilo() > 5) && (!EnergyController.bolestanJe))
                {
                    PojeoHranuSaImenom(hranaJedna.name);
                    hranaJedna.position = pocetnaPozHrana;
                    AnimationController.animationControler.JedeKrace();
                    Debug.Log("PojeoJeHranu generishi drugu ako ima " + pocetnaPozHrana);
                    efekatHrana.SetActive(true);
                    efekatHrana.transform.position = pocetnaPozHrana;
                    hranaJedna.gameObject.SetActive(false);
                    kontrolaHrane.PojeoHranu(hranaJedna.name);
                    EnergyController.energyController.SmanjiEnergijuKupatilo(2);
                    EnergyController.energyController.SmanjiEnergijuCistoceZuba(2);
                    EnergyController.energyController.SmanjiEnergijuCistoce(1);
                }
                else
                {
                    // Both refusal paths close any bubble and return the food to its start. The
                    // two paths differ only in the log message.
                    if ((EnergyController.energyController.VratiEnergijuKupatilo() < 5) && (!EnergyController.bolestanJe))
                    {
                        Debug.Log("NECE DA JEDE PISKI MU SE");
                        ScreenFlowController.screenFlowController.UgasiSveBubblove();
                        hranaJedna.position = pocetnaPozHrana;
                    }
                    else
                    {
                        ScreenFlowController.screenFlowController.UgasiSveBubblove();
                        hranaJedna.position = pocetnaPozHrana;
                    }
                }
            }
            return;
        }
        else
        {
            Debug.Log("razdaljina je: " + razdaljinaOdUsta);
            // On a drag release, the food counts as eaten when the pointer ends within 0.85 world
            // units of the mouth. The eat rules below repeat the tap rules, except that refusals
            // also restart the idle animation.
            if (razdaljinaOdUsta < 0.85f)
            {

                if (hranaJedna.name.Contains("HranaPotions"))
                {
                    PojeoHranuSaImenom(hranaJedna.name);
                    hranaJedna.position = pocetnaPozHrana;
                    AnimationController.animationControler.JedeKrace();
                    Debug.Log("PojeoJeHranu generishi drugu ako ima");
                    hranaJedna.gameObject.SetActive(false);
                    kontrolaHrane.PojeoHranu(hranaJedna.name);
                }
                else
                {
                    if ((EnergyController.energyController.VratiEnergijuKuhinja() < 100) && (EnergyController.energyController.VratiEnergijuKupatilo() > 5) && (!EnergyController.bolestanJe))
                    {
                        PojeoHranuSaImenom(hranaJedna.name);
                        hranaJedna.position = pocetnaPozHrana;
                        AnimationController.animationControler.JedeKrace();
                        Debug.Log("PojeoJeHranu generishi drugu ako ima " + pocetnaPozHrana);
                        efekatHrana.SetActive(true);
                        efekatHrana.transform.position = pocetnaPozHrana;
                        hranaJedna.gameObject.SetActive(false);
                        kontrolaHrane.PojeoHranu(hranaJedna.name);
                        EnergyController.energyController.SmanjiEnergijuKupatilo(2);
                        EnergyController.energyController.SmanjiEnergijuCistoceZuba(2);
                        EnergyController.energyController.SmanjiEnergijuCistoce(1);
                    }
                    else
                    {
                        if ((EnergyController.energyController.VratiEnergijuKupatilo() < 5) && (!EnergyController.bolestanJe))
                        {
                            Debug.Log("NECE DA JEDE PISKI MU SE");
                            ScreenFlowController.screenFlowController.UgasiSveBubblove();
                            AnimationController.animationControler.PustiIdle("hrana");
                            hranaJedna.position = pocetnaPozHrana;
                        }
                        else
                        {
                            Debug.Log("nije gladan");
                            hranaJedna.position = pocetnaPozHrana;
                            AnimationController.animationControler.PustiIdle("hrana");
                        }
                    }
                }
            }
            else
            {
                // A release far from the mouth always returns the food. The idle animation is
                // restarted unless the current animation number is 36.
                if (AnimationController.animationControler.getTrenutnaAnimacija() != 36)
                {
                    AnimationController.animationControler.PustiIdle("hrana");
                }
                hranaJedna.position = pocetnaPozHrana;
                Debug.Log("NijePojeoHranu");
            }

           
        }
        neceDaJede = false;
    }

    void PojeoHranuSaImenom(string ime)
    {
        // Plays one sound for any ordinary food category. For potions, the sound is chosen by the
        // number in the name. Any other name gets no sound, but the rest of the method still runs.
        if ((ime.Contains("HranaDrinks")) || (ime.Contains("HranaFast")) || (ime.Contains("HranaFruits")) || (ime.Contains("HranaMeals")) || (ime.Contains("HranaSweet")) || (ime.Contains("HranaVeggies")))
        {
            SoundController.soundController.PustiZvukSaKasnjenjemFunkcija(70,0.2f);
        }
        else
        {
            if (ime.Contains("HranaPotions0"))
            {
                SoundController.soundController.PustiZvukSaKasnjenjemFunkcija(73,0.2f);
            }
            else if (ime.Contains("HranaPotions1"))
            {
                SoundController.soundController.PustiZvukSaKasnjenjemFunkcija(72,0.2f);
            }
            else if (ime.Contains("HranaPotions2"))
            {
                SoundController.soundController.PustiZvukSaKasnjenjemFunkcija(71,0.2f);
            }
            else if (ime.Contains("HranaPotions3"))
            {
                SoundController.soundController.PustiZvukSaKasnjenjemFunkcija(79,0.2f);
            }
        }
        Debug.Log("PojeoHranuSaImenom "+ime);
        // Energy value lookup: the part of the name after the category prefix is parsed as the
        // item index, so HranaDrinks3 gives category 0, index 3. A name that has text before the
        // prefix, or anything other than digits after it, makes int.Parse throw.
        if ((ime.Contains("HranaDrinks")) || (ime.Contains("HranaFast")) || (ime.Contains("HranaFruits")) || (ime.Contains("HranaMeals")) || (ime.Contains("HranaSweet")) || (ime.Contains("HranaVeggies")))
        {
            int kategorija=0;
            int index=0;
            if (ime.Contains("HranaDrinks"))
            {
                kategorija = 0;
                index = int.Parse(ime.Substring(11));
            }
            else if (ime.Contains("HranaFast"))
            {
                kategorija = 1;
                index = int.Parse(ime.Substring(9));
            }
            else if (ime.Contains("HranaFruits"))
            {
                kategorija = 2;
                index = int.Parse(ime.Substring(11));
            }
            else if (ime.Contains("HranaMeals"))
            {
                kategorija = 3;
                index = int.Parse(ime.Substring(10));
            }
            else if (ime.Contains("HranaSweet"))
            {
                kategorija = 4;
                index = int.Parse(ime.Substring(10));
            }
            else if (ime.Contains("HranaVeggies"))
            {
                kategorija = 5;
                index = int.Parse(ime.Substring(12));
            }
            // The amount added comes from FrizideriSvi for that category and index, so the food's
            // energy value is defined there and not in this class.
            EnergyController.energyController.DodajEnergijuKuhinja(FrizideriSvi.frizideriSvi.VratiEnergijuTrenutneHrane(kategorija,index));
            
        }
        else
        {
            // Potion effects need an exact name match, while the sound above only checks Contains.
            // Each effect also logs an analytics event when Komunikacija.mainComunication exists.
            if (String.Compare(ime, "HranaPotions2") == 0)
            {
                EnergyController.energyController.PopioPotionEnergijaSpavanje();
                if (Komunikacija.mainComunication != null)
                {
                    Komunikacija.mainComunication.LogujFlurryDogadjaj("PopioEnergyPotionKuhinja");
                }
            }
            else if (String.Compare(ime, "HranaPotions1") == 0)
            {
                EnergyController.energyController.PopioPotionHungry();
                if (Komunikacija.mainComunication != null)
                {
                    Komunikacija.mainComunication.LogujFlurryDogadjaj("PopioPotionHungry");
                }
            }
            else if (String.Compare(ime, "HranaPotions0") == 0)
            {
                EnergyController.energyController.PopioPotionHealth();
                if (Komunikacija.mainComunication != null)
                {
                    Komunikacija.mainComunication.LogujFlurryDogadjaj("PopioHealthPotionKuhinja");
                }
            }
            else if (String.Compare(ime, "HranaPotions3") == 0)
            {
                EnergyController.energyController.PopioPotionSize();
                // The size potion also saves a new size and reloads the scene after a delay.
                PovecajModelNaDedaMraza();
                if (Komunikacija.mainComunication != null)
                {
                    Komunikacija.mainComunication.LogujFlurryDogadjaj("PopioPotionSize");
                }
            }
        }
        // Only HranaFast0 is counted here, and only while Komunikacija.ImaNet is true. The
        // achievement is requested when the count reaches exactly 2, and only if the counter
        // object is found.
        if (Komunikacija.ImaNet == true)
        {
            if (string.Compare(ime, "HranaFast0") == 0)
            {
                brojacHambureg++;
                if ((brojacHambureg == 2) && (GameObject.Find("brojacAchivement") != null))
                {
                    GameObject.Find("brojacAchivement").GetComponent<AchCounter>().Achievement_hamburgers_time();
                }
            }
        }


        // Mission progress is reported for specific item names, only when the mission controller
        // exists. Each call passes the same id as its first and third argument, with 1 in between.
        if (string.Compare(ime, "HranaFast0") == 0)
        {
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(6, 1, 6);
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(19, 1, 19);
            }
        }
        else if (string.Compare(ime, "HranaFast3") == 0)
        {
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(18, 1, 18);
            }
        }
        else if (string.Compare(ime, "HranaVeggies2") == 0)
        {
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(27, 1, 27);
            }
        }
        else if (string.Compare(ime, "HranaFruits6") == 0)
        {
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(49, 1, 49);
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(62, 1, 62);
            }
        }
        else if (string.Compare(ime, "HranaSweet3") == 0)
        {
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(51, 1, 51);
            }
        }
        else if (string.Compare(ime, "HranaFruits7") == 0)
        {
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(73, 1, 73);
            }
        }
        else if (string.Compare(ime, "HranaFast6") == 0)
        {
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(82, 1, 82);
            }
        }
        else if (string.Compare(ime, "HranaFast7") == 0)
        {
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(88, 1, 88);
            }
        }
        else if (string.Compare(ime, "HranaMeals2") == 0)
        {
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(99, 1, 99);
            }
        }
    }

    void PovecajModelNaDedaMraza()
    {
        // Writes the size value 4 and saves it immediately, so the reload below reads the new
        // value.
        PlayerPrefs.SetInt("VelicinaPande", 4);
        PlayerPrefs.Save();
        StartCoroutine("UcitajScenuZaDedu");
    }

    IEnumerator UcitajScenuZaDedu()
    {
        // Waits 2.3 s before MainSetterController picks and loads the scene that matches the saved
        // size.
        yield return new WaitForSeconds(2.3f);
        MainSetterController.UcitajOdgovarajucuScenuUzavisnostiOdVelicine();
    }

    void KlikNa3DObjekat(string imeObjekta)
    {
        Debug.Log("Kuhinja Soba klika na : "+imeObjekta);
        // Only the ears start animations. The Frizider and Komoda matches just log.
        if (string.Compare(imeObjekta, "UvoLevoKol") == 0)
        {
            AnimationController.animationControler.KlikNaLevoUvo();
        }
        else if (string.Compare(imeObjekta, "UvoDesnoKol") == 0)
        {
            AnimationController.animationControler.KlikNaDesnoUvo();
        }
        else if (imeObjekta.Contains("Frizider"))
        {
            Debug.Log("Pusti neki zvuk za frizider");
        }
        else if (imeObjekta.Contains("Komoda"))
        {
            Debug.Log("Pusti neki zvuk za komodicu");
        }
        
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        // This check is separate from the chain below, so the arrow buttons play sound 74 and then
        // also move the plates.
        if (imeObjekta.Contains("Strelica"))
        {
            SoundController.soundController.PustiZvuk(74);
        }
        if (string.Compare(imeObjekta, "DnevnaSobaDugme") == 0)
        {
            ScreenFlowController.screenFlowController.UpaliSobuDnevnu();
            SoundController.soundController.PustiZvuk(0);
        }
        else if (string.Compare(imeObjekta, "KuhinjaSobaDugme") == 0)
        {
            SoundController.soundController.PustiZvuk(0);
        }
        else if (string.Compare(imeObjekta, "KupatiloSobaDugme") == 0)
        {
            ScreenFlowController.screenFlowController.UpaliSobuKupatilo();
            SoundController.soundController.PustiZvuk(0);
        }
        else if (string.Compare(imeObjekta, "SpavacaSobaDugme") == 0)
        {
            ScreenFlowController.screenFlowController.UpaliSobuSpavacu();                       
            SoundController.soundController.PustiZvuk(0);
        }
        else if (string.Compare(imeObjekta, "JelkicaSobaDugme") == 0)
        {
            SoundController.soundController.PustiZvuk(0);
            ScreenFlowController.screenFlowController.UpaliJelkaScenu();
        }
        else if (string.Compare(imeObjekta, "LevelDugme") == 0)
        {
            ScreenFlowController.screenFlowController.UpaliLevelInfo();
        }
        else if (string.Compare(imeObjekta, "ScreenshotDugme") == 0)
        {
            SoundController.soundController.PustiZvuk(3);
            TakeScreenshot();
        }
        else if (string.Compare(imeObjekta, "SlikajSeDugme") == 0)
        {
            ScreenFlowController.screenFlowController.UpaliSlikanjeKameromSobu();
        }
        else if (string.Compare(imeObjekta, "CoinsHolderDugme") == 0)
        {
            ScreenFlowController.screenFlowController.UpaliShopZaCoins();
        }
        else if (string.Compare(imeObjekta, "SettingsDugme") == 0)
        {
            SoundController.soundController.PustiZvuk(0);
            ScreenFlowController.screenFlowController.UpaliLevelInfo();  
        }
        else if (string.Compare(imeObjekta, "DressUpDugme") == 0)
        {
            SoundController.soundController.PustiZvuk(0);
            // The flag is set before the dress-up screen opens, so that screen can see it on
            // entry.
            DressUpIzKuhinje = true;
            ScreenFlowController.screenFlowController.UpaliDressUpSobu();
        }
        else if (string.Compare(imeObjekta, "DecorDugme") == 0)
        {
            SoundController.soundController.PustiZvuk(0);
            ScreenFlowController.screenFlowController.UpaliDecorSobuKuhinju();
        }
        else if (string.Compare(imeObjekta, "WatchVideosDugme") == 0)
        {
            AnimationController.animationControler.UgasiSlushanje();
        }
        else if (string.Compare(imeObjekta, "BuyShopDugme") == 0)
        {
            SoundController.soundController.PustiZvuk(0);
            Debug.Log("klik na hud: BuyShopDugme ");
            ScreenFlowController.screenFlowController.UpaliBuyFullGame();
        }
        else if (string.Compare(imeObjekta, "FreeShopDugme") == 0)
        {
            SoundController.soundController.PustiZvuk(0);
            Debug.Log("klik na hud: FreeShopDugme ");
            ScreenFlowController.screenFlowController.UpaliShopZaCoins();
        }
        else if (string.Compare(imeObjekta, "RecordVideosDugme") == 0)
        {
            AnimationController.animationControler.UgasiSlushanje();
            AnimationController.animationControler.PustiIdle("everyPlayRecord");
            EveryPlayController.everyPlayController.SnimanjeDugme();
        }
        else if (string.Compare(imeObjekta, "PotionsDugme") == 0)
        {
            friziderDugme.GetComponent<Animator>().SetBool("treperiDugme", false);
            ScreenFlowController.screenFlowController.UpaliFrizider();
        }
        else if (string.Compare(imeObjekta, "StrelicaLevoDugme") == 0)
        {
            PomeriLevo();
        }
        else if (string.Compare(imeObjekta, "StrelicaDesnoDugme") == 0)
        {
            PomeriDesno();
        }
        else if (string.Compare(imeObjekta, "DiscountDugme") == 0)
        {
            ScreenFlowController.screenFlowController.UpaliSpecialOffer();
        }
        else if (string.Compare(imeObjekta, "OptionsDugme") == 0)
        {
            // Toggles the options button by reading its current state and asking for the opposite.
            if (GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().getOptionsButtonState())
            {
                GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(false);
            }
            else
            {
                GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(true);
            }
        }
        else if (string.Compare(imeObjekta, "GalleryDugme") == 0)
        {
            ScreenShotKontroler.screenShotKontroler.Galerija();
        }
        else if (string.Compare(imeObjekta, "MisijeDugme") == 0)
        {
            ScreenFlowController.screenFlowController.UpaliMisijeEkran();
        }
    }

    private void PomeriLevo()
    {
        // Fires the same trigger on every plate Animator, then lets kontrolaHrane change the shown
        // food. Left sets the look offset to +7 and right sets it to -7. Animation 11 is used if
        // any of the four need flags is set, 71 otherwise. Setting lerpujPogled lets Update ease
        // the head back.
        for (int i = 0; i < tanjiriAnim.Length; i++)
        {
            tanjiriAnim[i].SetTrigger("idiLevo");
        }
        kontrolaHrane.StrelicaLevo();

        PozicijaPogledaHranaTanjir = 7;
        if (EnergyController.bolestanJe || EnergyController.smorenJe || EnergyController.gladanJe || EnergyController.umoranJe)
        {
            avatarAnim.SetInteger("BrojAnimacije", 11);
        }
        else
        {
            avatarAnim.SetInteger("BrojAnimacije", 71);
        }
        lerpujPogled = true;
    }

    private void PomeriDesno()
    {
        for (int i = 0; i < tanjiriAnim.Length; i++)
        {
            tanjiriAnim[i].SetTrigger("idiDesno");
        }
         kontrolaHrane.StrelicaDesno();
         PozicijaPogledaHranaTanjir = -7;
         if (EnergyController.bolestanJe || EnergyController.smorenJe || EnergyController.gladanJe || EnergyController.umoranJe)
         {
             avatarAnim.SetInteger("BrojAnimacije", 11);
         }
         else
         {
             avatarAnim.SetInteger("BrojAnimacije", 71);
         }
         lerpujPogled = true;
    }

    void TakeScreenshot()
    {
        ScreenShotKontroler.screenShotKontroler.Slikaj();
    }

    public void Glava()
    {
        // A horizontal swipe past the threshold, in either direction, or no swipe at all, both
        // trigger KlikNaGlavu. A vertical-only swipe passes IspitivanjeSvajpa but matches neither
        // branch, so nothing plays. For example, on a 1000 px screen a 300 px vertical drag with
        // 50 px of horizontal movement does nothing.
        if (IspitivanjeSvajpa())
        {
            if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
            {
                AnimationController.animationControler.KlikNaGlavu();
            }
            else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
            {
                AnimationController.animationControler.KlikNaGlavu();
            }
        }
        else
        {
            
            AnimationController.animationControler.KlikNaGlavu();
        }
        // The flag is always cleared, so the next press starts fresh.
        PoceoGlava = false;
    }

    public void ZavrshiSwipe()
    {
        PozicijaMisKrajnja = Input.mousePosition;
       
        PoceoSwipe = false;
        // Checked in order: left, then right, then down, then up. The vertical tests also use the
        // screen width as their threshold. The horizontal cases trigger the head only when the
        // press hit GlavaKol; every other case just logs.
        if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
        {
            if (string.Compare(rez3dKamera, "GlavaKol") == 0)
            {
                AnimationController.animationControler.KlikNaGlavu();
            }
            else
            {
                Debug.Log("Animacija:SwipeLevo");
            }
        }
        else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
        {
            if (string.Compare(rez3dKamera, "GlavaKol") == 0)
            {
                AnimationController.animationControler.KlikNaGlavu();
            }
            else
            {
                Debug.Log("Animacija:SwipeDesno");
            }
        }
        else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5)
        {
            Debug.Log("SWIPE DOLE");
        }
        else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina / 5)
        {
            Debug.Log("SWIPE GORE");

        }
    }

    public void PodesiNotifikacijeNovihStvariDressUp()
    {
        // Shows the badge with the count written into the TextMesh on child index 1 when there is
        // at least one new item, and hides it otherwise. The count getter is called twice.
        if (MainSetterController.mainSetterController.VratiNoveStvariDressUp() > 0)
        {
            MutualItems2DRoomsController.mutualItems2DRoomsController.notifDressUp.SetActive(true);
            MutualItems2DRoomsController.mutualItems2DRoomsController.notifDressUp.transform.GetChild(1).GetComponent<TextMesh>().text = MainSetterController.mainSetterController.VratiNoveStvariDressUp().ToString();
        }
        else
        {
            MutualItems2DRoomsController.mutualItems2DRoomsController.notifDressUp.SetActive(false);
        }
    }
    void PodesiNotifikacijeNovihStvariDecorKuhinja()
    {
        if (MainSetterController.mainSetterController.VratiNoveStvariDecorKuhinja() > 0)
        {
            MutualItems2DRoomsController.mutualItems2DRoomsController.notifDecor.SetActive(true);
            MutualItems2DRoomsController.mutualItems2DRoomsController.notifDecor.transform.GetChild(1).GetComponent<TextMesh>().text = MainSetterController.mainSetterController.VratiNoveStvariDecorKuhinja().ToString();
        }
        else
        {
            MutualItems2DRoomsController.mutualItems2DRoomsController.notifDecor.SetActive(false);
        }
    }


    void AnimacijaDugmeta(string arg, int on)
    {
        // A value of 0 means press: the name is stored and dugmePritisnuto is set on that object's
        // Animator, if it has one. Any other value means release and works on the stored name
        // instead of arg.
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }   
    }

    #region Procedure za detektovanje klika
    /// <summary>
    /// zabaci raycast iz kamere 2d odredjene presekom sa tackom na narvou u 2d kameri
    /// </summary>
    /// <param name="tach">ovde se prosledjuje poicija misa</param>
    /// <returns>vraca ime objekta u kameri</returns>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hitA;
        // Casts up to 30 units from the HUD camera through the screen point. It returns the name
        // of the transform hit by the first collider, or string.Empty when nothing is hit.
        Ray rayA = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(rayA, out hitA, 30))
        {
            return hitA.transform.name; //jedna collider
        }
        return string.Empty;
    }

    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hitA;
        // Same as the HUD version, but it uses Camera.main to hit the 3D scene, such as GlavaKol
        // and the ear colliders.
        Ray rayA = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(rayA, out hitA, 30))
        {
            return hitA.transform.name; //jedna collider
        }
        return string.Empty;
    }

    
    /// <summary>
    /// funkcija za ispitivanje swap
    /// </summary>
    bool IspitivanjeSvajpa()
    {
        // Returns true when the pointer moved more than Sirina / 5 between press and release on
        // either axis, in either direction. The callers set PozicijaMisKrajnja before calling
        // this.
        if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
        {
            return true;
        }
        else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
        {
            return true;
        }
        else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5)
        {
            return true;
        }
        else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina / 5)
        {
            return true;
        }
        return false;
    }
    #endregion
}
