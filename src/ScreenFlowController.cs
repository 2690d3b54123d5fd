/*
 * Routes the main scene between its rooms, full-screen panels and dialogs, and decides at startup
 * which of them to show first. On start it reads saved preferences and static flags left by other
 * scenes (a return from mini games, shop requests, a pet left asleep, a pending bathroom visit)
 * and takes the first route that matches. Only the plain living-room route can then add one
 * prompt, such as the days-away reward, rating, volume or update dialog. Room methods switch the
 * paired 3D and 2D controllers by index and record the last regular room, so UpaliPrethodnuSobu
 * can return to it after a decor room, the drawer or a panel. Full-screen panels first hide every
 * room through UgasiSobe, while dialogs are only requested from the dialog controller.
 * PodesiRewardDijalog fills the reward dialogs and also grants the coins or potion for the given
 * source string.
 */
using UnityEngine;

using System;
using ArabicSupport;
using System.Collections.Generic;
using UnityEngine.UI;

using System.Collections;


/// <summary>
/// Its static fields outlive scene reloads, so other scenes can leave flags here for Start to read
/// the next time this scene starts. Start also resets several of them to their defaults.
/// </summary>
public class ScreenFlowController : MonoBehaviour {

    public static ScreenFlowController screenFlowController = null;

    

    /// <summary>
    /// Set to true before coming back from mini games. Start then clears it and opens the mini
    /// games panel instead of a room. UpaliBojanke and UpaliJelku also clear it before their
    /// loaders start.
    /// </summary>
    public static bool izMiniIgrica;
    public static bool aktivanBubble;

    /// <summary>
    /// The last of the four regular rooms shown. Only UpaliSobuDnevnu, UpaliSobuKuhinju,
    /// UpaliSobuKupatilo and UpaliSobuSpavacu write it. Decor, dress-up, piano and toilet rooms
    /// leave it unchanged, so UpaliPrethodnuSobu returns to the regular room the player came from.
    /// </summary>
    public static roomEnum lastSelectedRoom;

    public enum roomEnum
    {
        LivingRoom,
        KitchenRoom,
        BathRoom,
        BedRoom
    }

    /// <summary>
    /// Set only by UpaliLevelUpRaste, before the growing level-up panel opens; Start resets it to
    /// false.
    /// </summary>
    public static bool RasteSad;

    public static bool toTiredIzMiniGames;

    

    public static bool paliBojankeIzDekora;

    /// <summary>
    /// The eyes material captured by SetujStatickiMaterijalZaOci just before the teeth-brushing or
    /// bathing loader starts. It is null when the active eyes item has no renderer.
    /// </summary>
    public static Material MainModelEyesMaterialSceneTusiranjaPranjaZuba = null;

    public enum PotionShop_EntryType { Regullar, LivingRoom, KitchenRoom, BathRoom, BedRoom }
    /// <summary>
    /// Reset to Regullar on every Start.
    /// </summary>
    public static PotionShop_EntryType potionShop_EntryType;



    /// <summary>
    /// Passing true hides the drawer's input field so it cannot be tapped; false shows it again.
    /// </summary>
    public void ZabraniKlikNaInputField(bool zabrani) {
        Drawer.returnInstance().input.gameObject.SetActive(!zabrani);
    }
    /// <summary>
    /// Awake runs before Start. On the first launch, the timestamp saved here is read back in Start
    /// straight away, so the days-away count is 0. The PrvuiPutPodesiVreme key only marks that this
    /// was done; its stored value is never read here.
    /// </summary>
    void Awake() {

        if (!PlayerPrefs.HasKey("PrvuiPutPodesiVreme")) {
            PlayerPrefs.SetString("PrvuiPutPodesiVreme", "sss");
            // DateTime.ToBinary keeps both the ticks and the kind of the date. Start turns the
            // string back with Convert.ToInt64 and DateTime.FromBinary.
            PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString());
        }
    }



    /// <summary>
    /// StopCoroutine with a name stops only coroutines started by that same name, which is how
    /// PrikaziAdultPotionDialogPoPotrebi starts StartujAdultPotion. A pending adult potion dialog
    /// is dropped when this component is disabled.
    /// </summary>
    void OnDisable() {
        StopCoroutine("StartujAdultPotion");

    }
    /// <summary>
    /// Resets the static flags for a fresh pass through the main scene, restores the saved level,
    /// and computes the whole days since the saved exit time. Exactly one route is then chosen, in
    /// this order: mini games, the coin shop (from the coloring book or from the tree), the bedroom
    /// with the pet asleep, the bathroom after teeth brushing or showering, or the living room by
    /// default.
    /// </summary>
    void Start () {

        potionShop_EntryType = PotionShop_EntryType.Regullar;
        Komunikacija.mozeDisable = true;
        RasteSad = false;
        aktivanBubble = false;
        toTiredIzMiniGames = false;
        // Restores normal time in case a previous scene left the game paused or slowed.
        Time.timeScale = 1;
        Screen.orientation = ScreenOrientation.Portrait;
        Komunikacija.moguNotifikacije = true;
        lastSelectedRoom = roomEnum.LivingRoom;
        // TrenutniLevel defaults to level 1 when it was never saved.
        LevelController.level = PlayerPrefs.GetInt("TrenutniLevel", 1);


        // Holds the current time; the saved exit time is subtracted from it below. A missing
        // StaroVremeIzlaz key falls back to now, which gives a difference of zero.
        DateTime StarovremeIzlaz = DateTime.Now;
        long my_kljuc_stare_vrednosti  = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString()));
        DateTime starovremeizlazKoverovano = DateTime.FromBinary(my_kljuc_stare_vrednosti);
        TimeSpan timeKojijeprosaoUIgrici = StarovremeIzlaz.Subtract(starovremeizlazKoverovano);
        // The cast drops the fraction toward zero. Twelve days and 20 hours is 12.83 TotalDays, so
        // Proslodana is 12 and the daily reward branch is reached; 9 days and 23 hours gives 9 and
        // does not reach it. A clock set back before the saved time gives a negative value, which
        // never reaches 10.
        int Proslodana = (int) timeKojijeprosaoUIgrici.TotalDays;

        Debug.Log("_______________________Sesija je _______________________" + PlayerPrefs.GetInt("Sesija"));
        Debug.Log("_______________________Da li treba volume ekran_______________________ " + Komunikacija.upaliVolumeEkran);
        Debug.Log("_______________________Razlika u danima je_______________________ " + Proslodana);
        Debug.Log("_______________________Vracam se iz mini igrica_______________________ " + izMiniIgrica);



        // Missions are set up before progress is reported on the next lines. The report is skipped
        // when MisijeGlavnaKontrola has no instance.
        KontrolaZadataka.kontrolaMisija.PodesiMisije();

        if (MisijeGlavnaKontrola.kontrolaMisija != null) {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(0, 1, 0);
        }

        if (izMiniIgrica)

        {

            // Assets loaded by the mini games are released before the panel opens. The flag is
            // cleared so that a later Start takes the normal route.
            Resources.UnloadUnusedAssets();
            izMiniIgrica = false;

            UpaliMiniGames();

        }
        else if (Komunikacija.upaliShopIzBojanke)
        {
            // Either shop request opens the coin and diamond panel in place of a room.
            UpaliShopZaCoins();
        }
        else if(Komunikacija.upaliShopIzJelku)
        {
            UpaliShopZaCoins();
        }
        else if (PlayerPrefs.GetString("OstavljenDaSpava") == "da") {
            // The avatar is marked as sleeping before the bedroom is switched on, so the flag is
            // already set when the room opens.
            BedRoom2DController.spavaAvatar = true;
            UpaliSobuSpavacu();
        }
        else if (PlayerPrefs.HasKey("UsaoUSobuZaPranjeZuba")) {
            // The key is deleted before the bathroom opens, so the game routes back to the
            // bathroom only once per key. Both bathroom keys lead to the same room.
            PlayerPrefs.DeleteKey("UsaoUSobuZaPranjeZuba");
            UpaliSobuKupatilo();

        } else if (PlayerPrefs.HasKey("UsaoUSobuZaTusiranje")) {
            PlayerPrefs.DeleteKey("UsaoUSobuZaTusiranje");
            UpaliSobuKupatilo();

        } else {
            // Only this default route can add a startup prompt, and at most one of the prompts
            // below appears. The microphone screen takes precedence over the days-away reward,
            // which takes precedence over rating, volume and update.
            UpaliSobuDnevnu();
            if (Komunikacija.upaliMikrofonGlavnaScena) {
                UpaliMikrofonEkranIOS();
            } else if (Proslodana >= 10) { //dodeljuju se dnevne nagrade

                // With 10 or more days since the saved exit, UpaliRewardDijalog with notif grants
                // 500 coins and shows them.
                UpaliRewardDijalog("notif");
            } else if (PlayerPrefs.GetInt("Sesija") == 4) {
                // Session 4 shows the first rating dialog. Moving the counter to 5 keeps this
                // branch from firing on the next start unless the counter is set back to 4.
                UpaliRate1Dijalog();
                PlayerPrefs.SetInt("Sesija", 5);

            } else if (Komunikacija.upaliVolumeEkran) {

                // The volume dialog appears only once, because the PrikazaoVolumeDijalog key is
                // written before the dialog is shown and is never removed here.
                if (!PlayerPrefs.HasKey("PrikazaoVolumeDijalog"))
                {
                    PlayerPrefs.SetString("PrikazaoVolumeDijalog", "ssss");
                    UpaliVolumeDijalog();
                }

            } else if (Komunikacija.updateDostupan) {
                // The flag is cleared before the dialog is shown, so the update prompt appears
                // once each time the flag is raised.
                Komunikacija.updateDostupan = false;
                UpaliUpdateDostupanDialog();
            }


        }
        // Cleared on every path, so a volume request is dropped if a different route or prompt was
        // taken on this start.
        Komunikacija.upaliVolumeEkran = false;
    }

    /// <summary>
    /// Order matters. Listening and waiting on the avatar stop, and its eyes material is stored,
    /// before the teeth-brushing loader is activated, so the material is already in place when the
    /// loader runs.
    /// </summary>
    public void PranjeZubaSoba()
    {
        AnimationController.animationControler.UgasiSlushanje();
        AnimationController.animationControler.ZaustaviCekanje(1);
        SetujStatickiMaterijalZaOci();
        UpaliLoaderZaPranjeZuba();
    }

    public void UpaliBojanke()
    {
        izMiniIgrica = false;
        LoaderController.loaderController.LoaderBojanke.SetActive(true);
    }
    public void UpaliJelku()
    {
        izMiniIgrica = false;
        LoaderController.loaderController.LoaderJelka.SetActive(true);
    }

    public void UpaliLoaderZaPranjeZuba()
    {
        LoaderController.loaderController.LoaderPranjeZuba.SetActive(true);
    }

    public void KupanjeSoba()
    {
        AnimationController.animationControler.UgasiSlushanje();
        AnimationController.animationControler.ZaustaviCekanje(1);
        SetujStatickiMaterijalZaOci();
        UpaliLoaderZaKupanje();
    }

    /// <summary>
    /// The first reference of the active eyes item is checked first for a SkinnedMeshRenderer and
    /// otherwise for any Renderer, so plain mesh renderers are covered too. If neither component
    /// exists, the static field ends up null.
    /// </summary>
    void SetujStatickiMaterijalZaOci()
    {
        Material resurs = null;
        if (MainModelController.selectedItem_Eyes.activeItem.goReferences[0].gameObject.GetComponent<SkinnedMeshRenderer>() != null)
        {
            resurs = MainModelController.selectedItem_Eyes.activeItem.goReferences[0].gameObject.GetComponent<SkinnedMeshRenderer>().material;
        }
        else if (MainModelController.selectedItem_Eyes.activeItem.goReferences[0].gameObject.GetComponent<Renderer>() != null)
        {
            resurs = MainModelController.selectedItem_Eyes.activeItem.goReferences[0].gameObject.GetComponent<Renderer>().material;
        }



        if (resurs != null)
        {
            MainModelEyesMaterialSceneTusiranjaPranjaZuba = resurs;
        }
        else
        {
            MainModelEyesMaterialSceneTusiranjaPranjaZuba = resurs;
        }
    }

    void UpaliLoaderZaKupanje()
    {
        LoaderController.loaderController.LoaderKupanje.SetActive(true);
    }

    /// <summary>
    /// Each of the four regular room methods hides all full-screen panels, shows the shared room
    /// UI, hides both discount buttons, records lastSelectedRoom, and passes the same index to the
    /// 3D and 2D controllers (living room 0, kitchen 1, bathroom 2, bedroom 3). Only the living
    /// room also refreshes the daily rewards.
    /// </summary>
    public void UpaliSobuDnevnu() {
        FullScreenController.fullScreenController.UgasiSveEkrane();
       
        Scene2dController.scene2DController.zajednickoZaSobe.SetActive(true);

        MutualItems2DRoomsController.mutualItems2DRoomsController.disccountDugme.SetActive(false);
        MutualItems2DRoomsController.mutualItems2DRoomsController.disccountDugmeKupatilo.SetActive(false);


        lastSelectedRoom = roomEnum.LivingRoom;
        Scene3dController.scene3dController.PromeniSobu(0);
        Scene2dController.scene2DController.PromeniSobu(0);
        KontrolaDnevnihNagrada.kontroladnevnihnagrada.PodesiDnevneNagrade();

    }

    /// <summary>
    /// The toilet pairs 3D room 6 with 2D room 10 and hides the shared room UI. It does not change
    /// lastSelectedRoom.
    /// </summary>
    public void UpaliSobuKlonja() {

        FullScreenController.fullScreenController.UgasiSveEkrane();


        Scene2dController.scene2DController.zajednickoZaSobe.SetActive(false);
        Scene3dController.scene3dController.PromeniSobu(6);
        Scene2dController.scene2DController.PromeniSobu(10);
    }

    public void UpaliSobuKuhinju() {

      

        MutualItems2DRoomsController.mutualItems2DRoomsController.disccountDugme.SetActive(false);
        MutualItems2DRoomsController.mutualItems2DRoomsController.disccountDugmeKupatilo.SetActive(false);

        FullScreenController.fullScreenController.UgasiSveEkrane();

        

        Scene2dController.scene2DController.zajednickoZaSobe.SetActive(true);

        lastSelectedRoom = roomEnum.KitchenRoom;
        Scene3dController.scene3dController.PromeniSobu(1);
        Scene2dController.scene2DController.PromeniSobu(1);
    }

    public void UpaliSobuKupatilo() {


        FullScreenController.fullScreenController.UgasiSveEkrane();

        

        Scene2dController.scene2DController.zajednickoZaSobe.SetActive(true);

        MutualItems2DRoomsController.mutualItems2DRoomsController.disccountDugme.SetActive(false);
        MutualItems2DRoomsController.mutualItems2DRoomsController.disccountDugmeKupatilo.SetActive(false);

        lastSelectedRoom = roomEnum.BathRoom;
        Scene3dController.scene3dController.PromeniSobu(2);
        Scene2dController.scene2DController.PromeniSobu(2);
    }

    public void UpaliSobuSpavacu() {

        MutualItems2DRoomsController.mutualItems2DRoomsController.disccountDugme.SetActive(false);
        MutualItems2DRoomsController.mutualItems2DRoomsController.disccountDugmeKupatilo.SetActive(false);

        FullScreenController.fullScreenController.UgasiSveEkrane();

        

        Scene2dController.scene2DController.zajednickoZaSobe.SetActive(true);

        lastSelectedRoom = roomEnum.BedRoom;
        Scene3dController.scene3dController.PromeniSobu(3);
        Scene2dController.scene2DController.PromeniSobu(3);
    }

    /// <summary>
    /// The old tutorial rooms (KupatiloSobaTut, PranjeZubaSobaTut, SpavacaSobaTut) call these three.
    /// After the teeth are brushed the bedroom button is shown.
    /// </summary>
    public void UpaliDugmeSpavaca() {
        MutualItems2DRoomsController.mutualItems2DRoomsController.duggmeSpavaca.gameObject.SetActive(true);
    }

    /// <summary>
    /// After peeing the teeth are dirty and the bathroom shows its brushing hint.
    /// </summary>
    public void UpaliSveZaPranjeZuba() {
        EnergyController.prljaviZubi = true;
        BathRoom2DController.bathRoom2DController.PaliGasiRukuPranjeZuba();
    }

    /// <summary>
    /// Skipping the tutorial loads the main scene for the pet's size.
    /// </summary>
    public void PreskociTutorijal() {
        MainSetterController.UcitajOdgovarajucuScenuUzavisnostiOdVelicine();
    }

   
    public void UpaliJelkaScenu() {
        UpaliJelku();
    }
    /// <summary>
    /// Decor rooms reuse the 3D room of the matching regular room (0 to 3) with their own 2D
    /// screens 4 to 7, and they hide the shared room UI and the main model. They leave
    /// lastSelectedRoom unchanged, so UpaliPrethodnuSobu can bring back the regular room.
    /// </summary>
    public void UpaliDecorSobuDnevnu() {

        FullScreenController.fullScreenController.UgasiSveEkrane();
        AnimationController.animationControler.UgasiSlushanje();
        AnimationController.animationControler.ZaustaviCekanje(1);
       


        Scene2dController.scene2DController.zajednickoZaSobe.SetActive(false);
        Scene3dController.scene3dController.PromeniSobu(0);
        Scene2dController.scene2DController.PromeniSobu(4);
        MainModelController.mainModelController.gameObject.SetActive(false);

    }

    public void UpaliDecorSobuKuhinju() {


        AnimationController.animationControler.UgasiSlushanje();
        AnimationController.animationControler.ZaustaviCekanje(1);
      

        Scene2dController.scene2DController.zajednickoZaSobe.SetActive(false);
        MainModelController.mainModelController.gameObject.SetActive(false);
        Scene3dController.scene3dController.PromeniSobu(1);
        Scene2dController.scene2DController.PromeniSobu(5);

    }

    public void UpaliDecorSobuKupatilo() {
        AnimationController.animationControler.UgasiSlushanje();
        AnimationController.animationControler.ZaustaviCekanje(1);
        

        Scene2dController.scene2DController.zajednickoZaSobe.SetActive(false);
        MainModelController.mainModelController.gameObject.SetActive(false);
        Scene3dController.scene3dController.PromeniSobu(2);
        Scene2dController.scene2DController.PromeniSobu(6);

    }

    public void UpaliDecorSobuSpavacu() {

        AnimationController.animationControler.UgasiSlushanje();
        AnimationController.animationControler.ZaustaviCekanje(1);
       

        Scene2dController.scene2DController.zajednickoZaSobe.SetActive(false);
        MainModelController.mainModelController.gameObject.SetActive(false);
        Scene3dController.scene3dController.PromeniSobu(3);
        Scene2dController.scene2DController.PromeniSobu(7);

    }

    /// <summary>
    /// Dress-up pairs 3D room 4 with 2D room 8. Unlike in the decor rooms, the main model stays
    /// active here.
    /// </summary>
    public void UpaliDressUpSobu() {

        FullScreenController.fullScreenController.UgasiSveEkrane();
        AnimationController.animationControler.UgasiSlushanje();
        AnimationController.animationControler.ZaustaviCekanje(1); //DRESSUPSOBA


        Scene2dController.scene2DController.zajednickoZaSobe.SetActive(false);
        Scene3dController.scene3dController.PromeniSobu(4);
        Scene2dController.scene2DController.PromeniSobu(8);
    }

    /// <summary>
    /// The piano room pairs 3D room 5 with 2D room 9, and it passes 0 to ZaustaviCekanje where the
    /// other rooms pass 1.
    /// </summary>
    public void UpaliKlavirSobu() {

        AnimationController.animationControler.UgasiSlushanje();
        AnimationController.animationControler.ZaustaviCekanje(0);


        FullScreenController.fullScreenController.UgasiSveEkrane();

        

        Scene2dController.scene2DController.zajednickoZaSobe.SetActive(false);
        Scene3dController.scene3dController.PromeniSobu(5);
        Scene2dController.scene2DController.PromeniSobu(9);

    }

    

    public void UpaliSlikanjeKameromSobu()
    {
    }

    /// <summary>
    /// Used before each full-screen panel. It hides the shared room UI and turns off every 3D and
    /// 2D room, so the panel is shown alone. Getting a room back takes one of the room methods, for
    /// example through UpaliPrethodnuSobu.
    /// </summary>
    void UgasiSobe() {
        Scene2dController.scene2DController.zajednickoZaSobe.SetActive(false);
        Scene3dController.scene3dController.UgasiSve();
        Scene2dController.scene2DController.UgasiSve();
    }

    /// <summary>
    /// Panels are hidden first, then the room method for lastSelectedRoom runs and records the same
    /// room again. For example, after UpaliDecorSobuKuhinju is opened from the bedroom,
    /// lastSelectedRoom is still BedRoom, so the bedroom comes back.
    /// </summary>
    public void UpaliPrethodnuSobu() {
        FullScreenController.fullScreenController.UgasiSveEkrane();

        if (lastSelectedRoom == roomEnum.LivingRoom)
        {
            UpaliSobuDnevnu();
        }
        else if (lastSelectedRoom == roomEnum.KitchenRoom)
        {
            UpaliSobuKuhinju();
        }
        else if (lastSelectedRoom == roomEnum.BathRoom)
        {
            UpaliSobuKupatilo();
        }
        else if (lastSelectedRoom == roomEnum.BedRoom)
        {
            UpaliSobuSpavacu();
        }

        Debug.Log(" Prethodna SOBA JE  " + lastSelectedRoom.ToString());

        // When the UpaliSpecialOffer key exists, both discount buttons end up hidden whatever room
        // was restored.
        if (PlayerPrefs.HasKey("UpaliSpecialOffer")){



            if(lastSelectedRoom == roomEnum.LivingRoom || lastSelectedRoom == roomEnum.KitchenRoom || lastSelectedRoom == roomEnum.BedRoom) {
                MutualItems2DRoomsController.mutualItems2DRoomsController.disccountDugme.SetActive(false);
                MutualItems2DRoomsController.mutualItems2DRoomsController.disccountDugmeKupatilo.SetActive(false);
            }
            else if(lastSelectedRoom == roomEnum.BathRoom) {
                MutualItems2DRoomsController.mutualItems2DRoomsController.disccountDugme.SetActive(false);
                MutualItems2DRoomsController.mutualItems2DRoomsController.disccountDugmeKupatilo.SetActive(false);
            }
            else {
                MutualItems2DRoomsController.mutualItems2DRoomsController.disccountDugme.SetActive(false);
                MutualItems2DRoomsController.mutualItems2DRoomsController.disccountDugmeKupatilo.SetActive(false);
            }

        }
    }

    /// <summary>
    /// Full-screen methods share one pattern: UgasiSobe, then FullScreenController.UkljuciEkran
    /// with the panel's uloga value cast to int.
    /// </summary>
    public void UpaliSaveGameEkran() {

        UgasiSobe();

        FullScreenController.fullScreenController.UkljuciEkran((int)FullScreenController.uloga.saveGameEkran);
    }

    public void UpaliLoadGameEkran() {

        UgasiSobe();

        FullScreenController.fullScreenController.UkljuciEkran((int)FullScreenController.uloga.loadGameEkran);
    }

    /// <summary>
    /// GameObject.Find only returns active objects, so the previous room is restored before the
    /// drawer is opened through the level button.
    /// </summary>
    public void UpaliSettings() {
        UpaliPrethodnuSobu();


        UpaliDrawerInstant();
    }

    public void UpaliHowToPlay() {

        UgasiSobe();

        FullScreenController.fullScreenController.UkljuciEkran((int)FullScreenController.uloga.howToPlayEkran);
    }

    /// <summary>
    /// Dialog methods ask Dialogs2DController for one dialog by its dijalozi value. Unlike the
    /// full-screen methods, they do not call UgasiSobe.
    /// </summary>
    public void UpaliLeagalandSupport() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.leagalAndSupport);
    }

    public void UpaliPrivacy() {
        UgasiSobe();
        FullScreenController.fullScreenController.UkljuciEkran((int)FullScreenController.uloga.privacyPolicy);
    }

    public void UpaliCredits() {
        UgasiSobe();
        FullScreenController.fullScreenController.UkljuciEkran((int)FullScreenController.uloga.CreditsEkran);
    }

    public void UpaliSavePandsEkran() {
        UgasiSobe();
        FullScreenController.fullScreenController.UkljuciEkran((int)FullScreenController.uloga.savePands);
    }

    public void UpaliShare() {
        UgasiSobe();

        FullScreenController.fullScreenController.UkljuciEkran((int)FullScreenController.uloga.shareEkran);
    }

    public void UpaliSubscribeEkran() {
        UgasiSobe();

        FullScreenController.fullScreenController.UkljuciEkran((int)FullScreenController.uloga.subscribeEkran);
    }

    public void UpaliLevelUp() {
        UgasiSobe();

        FullScreenController.fullScreenController.UkljuciEkran((int)FullScreenController.uloga.levelUp);
    }

    public void UpaliLevelUpRaste() {

        RasteSad = true;

        UgasiSobe();

        FullScreenController.fullScreenController.UkljuciEkran((int)FullScreenController.uloga.levelUpRaste);
    }

    public void UpaliLevelUpNovi() {
        UgasiSobe();

        FullScreenController.fullScreenController.UkljuciEkran((int)FullScreenController.uloga.levelUpNovi);
    }

    public void UpaliLevelInfo() {

        UpaliDrawer();
    }

    /// <summary>
    /// When LevelDugme is not active, this only logs. The drawer is the first child of the first
    /// child of the button's parent. If the drawer is already active in the hierarchy, nothing
    /// happens; otherwise the parent's Animator gets param 1 and the drawer's PaliDrawer runs.
    /// </summary>
    public void UpaliDrawer() {
        GameObject dugme = GameObject.Find("LevelDugme");
        if (dugme != null) {

            if (!dugme.transform.parent.GetChild(0).GetChild(0).gameObject.activeInHierarchy) {
                dugme.transform.parent.GetComponent<Animator>().SetInteger("param", 1);
                dugme.transform.parent.GetChild(0).GetChild(0).transform.GetComponent<Drawer>().PaliDrawer();
            }
            
        }
        else {
            Debug.Log("Level Dugme == null");
        }
    }

    public void UpaliMiniGames() {
        UgasiSobe();

        FullScreenController.fullScreenController.UkljuciEkran((int)FullScreenController.uloga.miniGamesEkran);
    }

    /// <summary>
    /// The SmileyEat_Chime sound is scheduled 0.1 seconds after the fridge panel is requested.
    /// </summary>
    public void UpaliFrizider() {

        UgasiSobe();

        FullScreenController.fullScreenController.UkljuciEkran((int)FullScreenController.uloga.frizider);

        SoundController.soundController.PustiZvukSaKasnjenjemFunkcija(SoundController.zvukovi.SmileyEat_Chime, 0.1f);
    }

    public void UpaliShopZaCoins() {

        UgasiSobe();

        FullScreenController.fullScreenController.UkljuciEkran((int)FullScreenController.uloga.CoinsDiamondShop);
    }

    public void UpaliBuyFullGame() {

        UgasiSobe();

        FullScreenController.fullScreenController.UkljuciEkran((int)FullScreenController.uloga.EndOfTrialEkran);
    }

    public void UpaliOdabirJezika() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.OdabirJezika);
    }

    public void UpaliSpecialOffer() {

        UgasiSobe();

        FullScreenController.fullScreenController.UkljuciEkran((int)FullScreenController.uloga.SpecialOfferEkran);

    }

    public void UpaliMisijeEkran() {

        UgasiSobe();

        FullScreenController.fullScreenController.UkljuciEkran((int)FullScreenController.uloga.MisijeEkran); 

    }

    public void UpaliDnevneNagradeEkran() {

        UgasiSobe();

        FullScreenController.fullScreenController.UkljuciEkran((int)FullScreenController.uloga.DnevneNagrade);

    }

    public void UpaliWishlistEkran() {

        UgasiSobe();

        FullScreenController.fullScreenController.UkljuciEkran((int)FullScreenController.uloga.Wishlist);

    }

    public void UpaliNaughtyEkran() {

        UgasiSobe();

        FullScreenController.fullScreenController.UkljuciEkran((int)FullScreenController.uloga.Naughty);

    }

    public void GreskaUSnimanjuNaClaud() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.GreskaUSnimanju);
    }

    public void ProveriNetIliClaud() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.ProveriNetIliClaud);
    }

    public void UspesnoSnimljenoNaClaud() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.UspesnoSnimljeno);
    }

    public void UpaliTryThese() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.TryThese);
    }

    public void UpaliRate1Dijalog() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.Rate1);
    }

    public void UpaliRate2Dijalog() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.Rate2);
    }

    public void UpaliToTiredDijalog() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.ToTired);
    }

    public void UpaliNotEnoughCoinsDijalog() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.notEnoughCoins);
    }

    public void UpaliLockedUntilLevelDijalog() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.lockedUntilLevel);
    }

    public void UpaliWatchVideoDijalog() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.videoObavestenje);
    }

    public void UpaliMikrofonEkranIOS() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.MikrofonIOS);
    }

    public void UpaliVolumeDijalog() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.AndroidVolumeEkran);
    }

     /// <summary>
     /// PodesiRewardDijalog runs first, so the icon, amount text and granted reward are set before
     /// the Reward dialog is shown.
     /// </summary>
     public void UpaliRewardDijalog(string odakle) {
        PodesiRewardDijalog(odakle);
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.Reward);
    }

    public void UpaliSubscribeDijalog() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.subscribe);
    }

    public void UpaliQuitDijalog() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.quit);
    }

    public void UpaliUpdateDostupanDialog() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.UpdateDostupan);
    }

    /// <summary>
    /// Picks a branch by source string, sets the reward dialog's coin icon and amount text, and
    /// grants the reward in the same step. A fixed-amount source called twice therefore grants
    /// twice. For a source string that matches no branch, this method changes nothing.
    /// </summary>
    void PodesiRewardDijalog(string odakle) {

        if (odakle == "PotionVideo") {

            Dialogs2DController.rewardDialogController.rewardObjekti[0].SetActive(false); // coin objekat ugasi
            Dialogs2DController.rewardDialogController.RewardTextMesh.text = "+1";
            // The potion counts are read (the call passes 0 and 4), the first slot is raised by
            // one, and the whole array is saved back. For example, [2, 0, 1, 0] becomes [3, 0, 1,
            // 0].
            int[] potionArray = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
            potionArray[0] += 1;
            PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", potionArray);
            // The bedroom is refreshed only while it is active in the hierarchy.
            if (BedRoom2DController.bedRoom2DController.gameObject.activeInHierarchy) {
                BedRoom2DController.bedRoom2DController.PodesiPosleVidea();
            }
        }
        else if (odakle == "Video") {

            Dialogs2DController.rewardDialogController.rewardObjekti[0].SetActive(true);
            // The amount shown and granted is Komunikacija.dobitakVideo as it stands at the time
            // of the call.
            Dialogs2DController.rewardDialogController.RewardTextMesh.text = "+" + Komunikacija.dobitakVideo;

            // dodela coina
            CoinsDiamondsController.IzmeniStanjeCoina(Komunikacija.dobitakVideo);


        }
        else if (odakle == "notif") {


            // Fixed amounts: notif gives 500, Invite 50 and IgraZaChristmasPoklon 1000. Each shows
            // the coin icon and the same number it grants.
            Dialogs2DController.rewardDialogController.rewardObjekti[0].SetActive(true);
            int a = 500;
            Dialogs2DController.rewardDialogController.RewardTextMesh.text = "+" + a.ToString();

            // dodela coina
            CoinsDiamondsController.IzmeniStanjeCoina(500);

                    
        }
        else if (odakle == "Invite") {


            Dialogs2DController.rewardDialogController.rewardObjekti[0].SetActive(true);
            int a = 50;
            Dialogs2DController.rewardDialogController.RewardTextMesh.text = "+" + a.ToString();

            // dodela coina
            CoinsDiamondsController.IzmeniStanjeCoina(50);

        }else if (odakle == "IgraZaChristmasPoklon") {


            Dialogs2DController.rewardDialogController.rewardObjekti[0].SetActive(true);
            int a = 1000;
            Dialogs2DController.rewardDialogController.RewardTextMesh.text = "+" + a.ToString();

            // dodela coina
            CoinsDiamondsController.IzmeniStanjeCoina(1000);

        }else if (odakle == "FaceBookShareDugme" || odakle == "InviteDugme" || odakle == "InstagramShareDugme" ||
                  odakle == "ShareTwitterDugme" || odakle == "DefaultShareDugme") {

            // Share sources grant the pending novciciZaDodavanje and set it to 0 first, so a
            // repeated call grants nothing. With 200 pending, the first call shows +200 and adds
            // 200; a second call shows +0. The static flag on RewardDijalogController is set
            // before the dialog opens.
            RewardDijalogController.upaliSharePonudePosle = true;

            Dialogs2DController.rewardDialogController.rewardObjekti[0].SetActive(true);
            int kolicinaUpozorena = CoinsDiamondsController.coinsDiamondsController.novciciZaDodavanje;
            CoinsDiamondsController.coinsDiamondsController.novciciZaDodavanje = 0;
            Dialogs2DController.rewardDialogController.RewardTextMesh.text = "+" + kolicinaUpozorena.ToString();

            // dodela coina
            CoinsDiamondsController.IzmeniStanjeCoina(kolicinaUpozorena);
        }else if (odakle == "LikeTaldevo" || odakle == "LikePets" || odakle == "YTSubscribe"
            || odakle == "TWFollow" || odakle == "ViberFollow" || odakle == "VKFollow" ) {

            // Follow sources work the same way, setting upaliFollowPonudePosle instead of the
            // share flag.
            RewardDijalogController.upaliFollowPonudePosle = true;

            Dialogs2DController.rewardDialogController.rewardObjekti[0].SetActive(true);
            int kolicinaUpozorena = CoinsDiamondsController.coinsDiamondsController.novciciZaDodavanje;
            CoinsDiamondsController.coinsDiamondsController.novciciZaDodavanje = 0;
            Dialogs2DController.rewardDialogController.RewardTextMesh.text = "+" + kolicinaUpozorena.ToString();

            // dodela coina
            CoinsDiamondsController.IzmeniStanjeCoina(kolicinaUpozorena);
        }

    }

    /// <summary>
    /// Only fills the icon and amount text with arg; no coins are granted here. Call it before
    /// UpaliRewardDijalogBee7 so the dialog opens with these values.
    /// </summary>
    public void PodesiRewardBee7(int arg)
    {
        Dialogs2DController.rewardDialogController.rewardObjekti[0].SetActive(true);
        int tezina = arg;
        Dialogs2DController.rewardDialogController.RewardTextMesh.text = "+" + tezina.ToString();
      
    }


    public void UpaliRewardDijalogBee7()
    {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.Reward);
    }

    public void UpaliRewardDijalogGames(string kolicina) {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.Naughty_ShowGifts);
    }

    /// <summary>
    /// The dialog is requested only while NotifDijalogPrikazan is absent; that key is not written
    /// here. UpaliDijalog waits one second before showing it.
    /// </summary>
    public void UpaliPermisujuNotifikacijeDijalog() {

        if (!PlayerPrefs.HasKey("NotifDijalogPrikazan")) {
            StartCoroutine("UpaliDijalog");
        }
    }

    IEnumerator UpaliDijalog(){
        yield return new WaitForSeconds(1f);
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.PermisujuNotif);

    }

    public void UpaliBolestanDijalog() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.BolestanDijalog);
    }

    public void UpaliSharePonude() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.SharePonude);
    }

    public void UpaliFollowPonude() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.FollowPonude);
    }

    public void UpaliPosleKupovineDijalog() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.PosleKupovine);
    }

    public void UpaliPrviCestitkaDijalog() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.PrviCestitkaDijalog);
    }

    public void UpaliDrugiCestitkaDijalog() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.DrugiCestitkaDijalog);
    }

    public void UpaliPraznaGalerijaDijalog() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.PraznaGalerija);
    }

    void UpaliBuyAdultPotionDialog() {
        Dialogs2DController.dialogs2DController.PrikaziDijalog((int)Dialogs2DController.dijalozi.BuyAdultPotionDialog);
    }

    public void UgasiSveBubblove() {
        Bubbles2DController.bubbles2DController.UgasiSveBubbles();
    }

    public void UpaliBubble(int arg) {
        Bubbles2DController.bubbles2DController.UpaliBubble(arg);
    }

    public void UpaliZvukReward() {
        SoundController.soundController.PustiZvuk(SoundController.zvukovi.TaDaSeDobija);
    }

    /// <summary>
    /// Called after a purchase. The living room is shown in every case; only a full-game purchase
    /// also shows the after-purchase dialog and turns off the special offer.
    /// </summary>
    public void OsveziPosleKupovine(bool fullGame) {
        UpaliSobuDnevnu();

        if (fullGame) {
            UpaliPosleKupovineDijalog();
            LevelController.levelController.UgasiSpecialOffer();

        }
    }

    /// <summary>
    /// Unlike UpaliDrawer, this skips the active check. It sets Animator param 3, places the
    /// parent's first child at local position (0, 0, -4), activates the drawer object itself, then
    /// calls PaliDrawer, so the drawer opens even when it was inactive.
    /// </summary>
    public void UpaliDrawerInstant() {
        GameObject dugme = GameObject.Find("LevelDugme");
        if (dugme != null) {
                dugme.transform.parent.GetComponent<Animator>().SetInteger("param", 3);
                dugme.transform.parent.GetChild(0).transform.localPosition = new Vector3(0, 0, -4);
                dugme.transform.parent.GetChild(0).GetChild(0).gameObject.SetActive(true);
                dugme.transform.parent.GetChild(0).GetChild(0).transform.GetComponent<Drawer>().PaliDrawer();

        }
        else {
            Debug.Log("Level Dugme == null");
        }
    }


    /// <summary>
    /// Starts the adult potion prompt while the saved VelicinaPande is below 4 (default 1) and the
    /// fourth potion slot is 0. For example, size 2 with counts [0, 0, 0, 0] starts it, while size
    /// 4 or a fourth slot of 1 does nothing. Stopping before starting leaves at most one pending
    /// coroutine, so repeated calls restart the delay instead of stacking dialogs.
    /// </summary>
    public void PrikaziAdultPotionDialogPoPotrebi() {
        int[] potionArray = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
        int otkljucanoAdultPotion = potionArray[3];
        int tekucularadultpotion = PlayerPrefs.GetInt("VelicinaPande", 1);

        if (tekucularadultpotion < 4 && otkljucanoAdultPotion == 0) {
            StopCoroutine("StartujAdultPotion");
            StartCoroutine("StartujAdultPotion");
        }

    }

    /// <summary>
    /// Waits 1 second, or 0.5 seconds when the BlokirajReklame key exists, then shows the buy adult
    /// potion dialog. OnDisable can stop it during the wait.
    /// </summary>
    IEnumerator StartujAdultPotion() {

        if (!PlayerPrefs.HasKey("BlokirajReklame"))
        {
            yield return new WaitForSeconds(1);
        }
        else
        {
            yield return new WaitForSeconds(0.5f);
        }

        UpaliBuyAdultPotionDialog();

    }
}
