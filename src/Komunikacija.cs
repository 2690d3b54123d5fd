/*
 * Bridges the Unity game and the Android activity that hosts it. Outgoing requests go to the
 * current activity, mostly through PozoviEclipse. Incoming callbacks arrive as public methods that
 * set static flags, write PlayerPrefs, or send messages to scene objects looked up by name. Awake
 * prepares storage folders and registers this instance in mainComunication. Start schedules
 * UcitajGlavnuScenuIzUnity after three seconds; it runs PodesiJezik and UpaliIgru only if the
 * native side has not already called them. UpaliIgru runs the per-launch setup and then picks
 * either the intro scene or the loader object.
 */
using UnityEngine;
using System.Collections.Generic;


public class Komunikacija : MonoBehaviour {


  /// <summary>
  /// Activated by PodesiJezik once a language is known.
  /// </summary>
  public GameObject xmlObjekat;
  /// <summary>
  /// Activated by UpaliIgru when the intro scene is not loaded.
  /// </summary>
  public GameObject loader; 
  public GameObject mikrofonEkran;

  private bool upaliMikrofon = false;
  /// <summary>
  /// Set by PodesiJezik and UpaliIgru, so the delayed fallback in UcitajGlavnuScenuIzUnity does not
  /// start the game a second time.
  /// </summary>
  private bool poceoUcitavanjeScene =false;

  /// <summary>
  /// Assigned in Awake so other code can reach this persistent object statically.
  /// </summary>
  public static Komunikacija mainComunication;
  /// <summary>
  /// Holds the session counter while PodesiNaPocetku updates it.
  /// </summary>
  int pom;

  public static bool prviUlazUGlavnuScenu = true;
  /// <summary>
  /// Written by ProverioNet, whether from the local reachability check or a native callback; forced
  /// true in test mode.
  /// </summary>
  public static bool ImaNet=true;
  public static bool Chartboost = false;
  /// <summary>
  /// Mirrors the NotificationOn preference; ProveraDozvola sets it.
  /// </summary>
  public static bool notifDozvojene=true;
  /// <summary>
  /// Set true when the game starts, and cleared before handing control to native screens (ads,
  /// sharing, video, OnemoguciResume).
  /// </summary>
  public static bool moguNotifikacije=true;

  public static int dobitakVideo = 200;
  /// <summary>
  /// Written by ProverioVideoReklame; it is false after a purchase, because ProveriVideoReklame
  /// then answers "nema" itself.
  /// </summary>
  public static bool imaVideoReklame = true;
  /// <summary>
  /// Decided in UpaliIgru from its argument and the session counter.
  /// </summary>
  public static bool upaliVolumeEkran=false;
  /// <summary>
  /// True while a video ad or a recording is active; the sound-restore and completion callbacks
  /// clear it.
  /// </summary>
  public static bool blokirajSlusanjeZbogVidea=false;
  public static bool updateDostupan=false;
  public static bool everyPlaySpreman = false;

  public static bool upaliShopIzBojanke=false;
  public static bool upaliShopIzJelku = false;
  public static List<int> listOfNotShownShownSelfieCharacters = new List<int>();
  /// <summary>
  /// Time.time before which Reklame ignores further requests; it starts at 0, so the first request
  /// passes.
  /// </summary>
  float t =0f;
  public static bool mozeDisable= true;
  public static bool upaliMikrofonGlavnaScena  = false;
  public static bool prikaziSpecial = false;
  /// <summary>
  /// In test mode Start wipes every PlayerPrefs key, and a first launch grants 10000 coins instead
  /// of 1000.
  /// </summary>
  public static bool test = false;
  public static bool notifTest = false;
  public static bool inicijalnoProsao = false;

	// Use this for initialization
	void Awake () {

    // Directory.CreateDirectory also builds missing parent folders, so each check only skips work
    // that is already done.
    if  ( !System.IO.Directory.Exists(Application.persistentDataPath + "/MyVirtualSanta") ) 
    {
      System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/MyVirtualSanta"); 
    }

    if  ( !System.IO.Directory.Exists(Application.persistentDataPath + "/MyVirtualSanta/NativeAd") ) 
    {
      System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/MyVirtualSanta/NativeAd"); 
    }
    // Gives the native side the file path to use for the native ad image; the folder is created
    // just above.
    PozoviEclipse("SetNativeAdsPathForImages",Application.persistentDataPath + "/MyVirtualSanta/NativeAd/ad.png");

    mainComunication = this;
    // Keeps this object across scene loads so native callbacks sent to it keep arriving.
    GameObject.DontDestroyOnLoad(this.gameObject);
	}
	
	void Start ()
  {
    // Requires a ForcedUpdateHelper on the same GameObject; GetComponent returns null otherwise,
    // and the call would throw.
    GetComponent<ForcedUpdateHelper>().InitializeUpdateCheck();

    // Turns on the special content only when the device clock is before the cutoff checked here.
    if(System.DateTime.Now.Year<2017 || (System.DateTime.Now.Year == 2017 && System.DateTime.Now.Month <=1 && System.DateTime.Now.Day <=15) )
    {
      prikaziSpecial = true;
    }
    if(test)
    {
      ImaNet = true;
      PlayerPrefs.DeleteAll();
    }
      // Random.Range with int bounds excludes the maximum, so pom is 0..99. Values 0..49 set
      // IzborKovcega and 50..99 remove it, an even split on every launch.
      int pom = Random.Range(0,100);
      if(pom < 50)
      {
        PlayerPrefs.SetString("IzborKovcega","sss");
      }
      else
      {
        PlayerPrefs.DeleteKey("IzborKovcega");
      }

      // Resets the video counter each launch, so OdgledaoVideoReklame counts views for this run
      // only.
      PlayerPrefs.DeleteKey("brojOdgledanihVidea");
      OtkaziNotifikacije();
      Screen.sleepTimeout = SleepTimeout.NeverSleep; 
      // OnApplicationPause does nothing until this is set, so pauses before Start finishes are
      // ignored.
      pauza = true;
      // Fallback start in case the native side never calls PodesiJezik or UpaliIgru.
      Invoke("UcitajGlavnuScenuIzUnity",3);
	}
  public void Prikazan_Chartboost(string pom)
  {
    // Only the exact string "prikazan" sets the flag; any other value, including null, clears it.
    if(pom == "prikazan")
    {
      Chartboost = true;
    }
    else
    {
      Chartboost = false;
    }
  }

  public void SkloniChartboost()
  {
    Debug.Log("Skloni ChartBoost iz Unitija");
        PozoviEclipse("SkloniChartboost","ss");
  }


  void UcitajGlavnuScenuIzUnity()
  {
    if(!poceoUcitavanjeScene)
    {
      // Passing a non-"pali" argument to UpaliIgru keeps the volume screen off on this path.
      PodesiJezik("Engleski");
      UpaliIgru("sadsa");
    }
  }

  public void PodesiJezik (string jezik)
  {

    // Marks loading as started so the three-second fallback becomes a no-op.
    poceoUcitavanjeScene = true;
    Debug.Log("***************** PODESSAVAM JEZIK IZ ECLIPSA *************** "+jezik);
    // The first saved language wins; later calls leave the stored value unchanged.
    if(!PlayerPrefs.HasKey("jezik")){PlayerPrefs.SetString("jezik",jezik);}
    xmlObjekat.SetActive(true);
  }

  public void UpaliIgru(string pom)
  {
    poceoUcitavanjeScene = true;
    Komunikacija.moguNotifikacije = true;
        // Must run before the checks below, because it increments Sesija and sets prviPutUlazi.
        PodesiNaPocetku();
    upaliVolumeEkran = false;
    // The volume screen is requested only for "pali" and only when Sesija is not 1. The counter is
    // already incremented, so the very first session (0 becomes 1) skips it, while a second launch
    // (Sesija 2) shows it.
    if (pom == "pali")
    {
      if(PlayerPrefs.GetInt("Sesija") != 1 )
      {
        upaliVolumeEkran = true;
      }else
      {
        upaliVolumeEkran = false;
      }
    }
    else
    {
      upaliVolumeEkran = false;
    }

    // The intro plays once: it needs a first launch and a missing tutorijal111 key. Scene index 17
    // is handed to MedjuScenaLoader before scene 12 loads.
    if(!PlayerPrefs.HasKey("tutorijal111") && prviPutUlazi)
    {
      Debug.Log("***************** PALIM INTRO IZ ECLIPSA***************");
      PlayerPrefs.SetString("tutorijal111","sss");
            MedjuScenaLoader.sceneForLoadMedjuscena = 17;
      Application.LoadLevel(12);
    }
        else
    {
      Debug.Log("***************** PALIM LOADER IZ ECLIPSA***************");
      loader.SetActive(true);
    }
  }

  private void PodesiNaPocetku()
  {
    Debug.Log("***************** PODESSAVAM NA POCETKU ***************");
    // Session counter capped at 4: 0 becomes 1, 3 becomes 4, and 4 stays 4. Later code can
    // therefore tell only the early sessions apart.
    int brojZaPustiSesiju = PlayerPrefs.GetInt("Sesija",0);
    pom = brojZaPustiSesiju;
    if(pom !=4)
    {
      pom =brojZaPustiSesiju+1; 
    }
    PlayerPrefs.SetInt("Sesija",pom);
        
    // A missing PrviPut key marks a first launch, which seeds all starting preferences once.
    if(!PlayerPrefs.HasKey("PrviPut"))
    {
      prviPutUlazi=true;
      PlayerPrefs.SetString("PrviPut","sad");
      PlayerPrefs.SetInt("VelicinaPande",1);
      PlayerPrefs.SetInt("TrenutniLevel",1);
      PlayerPrefs.SetInt("MuzikaOn",1);

      // New int arrays are all zeros; one slot per category is then set to 1 as the starting
      // quantity. Potions uses length 4 and the rest length 8.
      int[] KolicinaPicaPotions = new int[4];
      int[] KolicinaPicaDrinks = new int[8];
      int[] KolicinaPicaFastFood = new int[8];
      int[] KolicinaPicaFruits = new int[8];
      int[] KolicinaPicaMeals = new int[8];
      int[] KolicinaPicaSweets = new int[8];
      int[] KolicinaPicaVeggies = new int[8];

      KolicinaPicaPotions[2] = 1;
      KolicinaPicaDrinks[1] = 1;
      KolicinaPicaFastFood[0] = 1;
      KolicinaPicaFruits[2] = 1;
      KolicinaPicaMeals[3] = 1;
      KolicinaPicaSweets[4] = 1;
      KolicinaPicaVeggies[5] = 1;
      PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions",KolicinaPicaPotions);
      PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks",KolicinaPicaDrinks);
      PlayerPrefsX.SetIntArray("kolicinaNamirnicaFastFood",KolicinaPicaFastFood);
      PlayerPrefsX.SetIntArray("kolicinaNamirnicaFruits",KolicinaPicaFruits);
      PlayerPrefsX.SetIntArray("kolicinaNamirnicaMeals",KolicinaPicaMeals);
      PlayerPrefsX.SetIntArray("kolicinaNamirnicaSweets",KolicinaPicaSweets);
      PlayerPrefsX.SetIntArray("kolicinaNamirnicaVeggies",KolicinaPicaVeggies);
      if(!test)
      {
        CoinsDiamondsController.PostaviBrojCoina(1000);
      }
      else
      {
        CoinsDiamondsController.PostaviBrojCoina(10000);
      }
      PlayerPrefs.SetInt("NotificationOn",1);
            PlayerPrefs.SetString("OstavljenDaSpava","ne");
    }
    else
      prviPutUlazi =false;

    // These run on every launch, not only the first.
    ProveraInterneta();
    ProveraDozvola();
    PodesiShopInstalirane();
  }

  private void ProveraDozvola()
  {
    // A missing key defaults to 1, so notifications and music start enabled.
    if(PlayerPrefs.GetInt("NotificationOn",1) ==1)
    {
      notifDozvojene = true;
    }
    else
    {
      notifDozvojene = false;
    }

    if(PlayerPrefs.GetInt("MuzikaOn",1) == 1)
    {
      SettingsScreenController.muzika = true;
      // AudioListener.volume is global, so this mutes or unmutes every sound in the game.
      AudioListener.volume = 1;
    }else
    {
      SettingsScreenController.muzika = false;
      AudioListener.volume = 0;
    }
    // The default of 2 means the chat head stays off unless WidgetOn was explicitly saved as 1.
    if(PlayerPrefs.GetInt("WidgetOn", 2)==1)
    {
      PodesiChatHead("UpaliHead");
    }
    else
    {
      PodesiChatHead("UgasiHead");
    }
  }

  public void PodesiChatHead(string arg)
  {//UgasiHead, UpaliHead
    Debug.Log("Podesavanje ChatHead "+arg);
    PozoviEclipse("PodesiChatHead",arg);
  }

  public void ProveraInterneta()
  {
    // Any reachability other than NotReachable counts as online; the result goes through
    // ProverioNet so local and native checks update ImaNet the same way.
    if(Application.internetReachability == NetworkReachability.NotReachable)
    {
      Debug.Log("____________  NEMA INTERNET _______________");
      ProverioNet("nema");
    }
    else
    {
      Debug.Log("____________  IMA INTERNET _______________");
      ProverioNet("ima");
    }
  }

  public void ProverioNet(string arg)
  {
    // Only "ima" means online; every other string sets ImaNet false.
    if(arg =="ima")
    {
      ImaNet = true;
      Debug.Log(" IMA INTERNET ");
    }
    else
    {
      ImaNet = false;
      Debug.Log(" NEMA INTERNET ");
    }
  }
  public void Toastuj(string arg)
  {
    PozoviEclipse("ToastujPoruku",arg);
  }
  public void OsveziGaleriju(string arg)
  {
    PozoviEclipse("OsveziGaleriju",arg);
  }

  public void Reklame(string arg)
  {
    Debug.Log("Reklame iz Unitija sa arg: "+arg);
    // No ad requests are made once BlokirajReklame exists, which any KupioInApp callback sets.
    if(!PlayerPrefs.HasKey("BlokirajReklame"))
    {
      // Throttles requests to one per 30 seconds. A call at 10 s sets t to 40, a call at 25 s is
      // dropped, and a call at 41 s goes through.
      if(t< Time.time)
      {
        t = Time.time + 30f;
        Debug.Log("Reklame iz Unitija sa arg: "+arg);
        moguNotifikacije = false;
        PozoviEclipse("Reklame",arg);
      }
    }
  }

  public void VratiInstaliraneZaSpecialOfferDijaloge(int[] instaliraneAplikacijeNiz)
  {

  }

  public void PodesiShopInstalirane()
  {
    PozoviEclipse("ProveriInstaliraneAplikacije","sss");
  }

    /// <summary>
    /// Matching is case-sensitive ("Facebook", "Twitter" capitalised, the rest lowercase); unknown
    /// names change nothing.
    /// </summary>
    public void PodesavamAkoNemaInstalirane(string arg)
  {
    if(arg =="Facebook")
    {
      PlayerPrefs.DeleteKey("ImaFacebook");
    }else if(arg =="Twitter")
    {
      PlayerPrefs.DeleteKey("ImaTwitter");
    }else if(arg=="vkontakte")
    {
      PlayerPrefs.DeleteKey("ImaVK");
    }
    else if(arg=="youtube")
    {
      PlayerPrefs.DeleteKey("ImaYoutube");
    }
    else if(arg=="instagram")
    {
      PlayerPrefs.DeleteKey("ImaInstagram");
    }
    else if(arg=="tumblr")
    {
      PlayerPrefs.DeleteKey("ImaTumblr");
    }
    else if(arg=="viber")
    {
      PlayerPrefs.DeleteKey("ImaViber");
    }
  }
  /// <summary>
  /// Uses the same name set and key names as PodesavamAkoNemaInstalirane; the stored string's
  /// content is a fixed placeholder.
  /// </summary>
  public void PodesavamAkoImaInstalirane(string arg)
  {
    if(arg =="Facebook")
    {
      PlayerPrefs.SetString("ImaFacebook","sadsad");
    }else if(arg =="Twitter")
    {
      PlayerPrefs.SetString("ImaTwitter","sadsad");
    }else if(arg=="vkontakte")
    {
      PlayerPrefs.SetString("ImaVK","sadsad");
    }
    else if(arg=="youtube")
    {
      PlayerPrefs.SetString("ImaYoutube","sadsad");
    }
    else if(arg=="instagram")
    {
      PlayerPrefs.SetString("ImaInstagram","sadsad");
    }
    else if(arg=="tumblr")
    {
      PlayerPrefs.SetString("ImaTumblr","sadsad");
    }
    else if(arg=="viber")
    {
      PlayerPrefs.SetString("ImaViber","sadsad");
    }
  }
  public void PodesiIkoniceNakonProvere(string arg)
  { 
    // The argument is ignored; the message goes out only if the shop screen is active in the
    // current scene, since GameObject.Find sees only active objects.
    if(GameObject.Find("6ShopZaCoinsEkran") !=null)
    {
      GameObject.Find("6ShopZaCoinsEkran").SendMessage("PodesiDugmicePosleProvere");
    }          
  }
  public void PozoviFaq()
  {
    PozoviEclipse("CallFAQ",PlayerPrefs.GetString("jezik","Engleski"));
  }

  /// <summary>
  /// Calls the activity directly, rather than through PozoviEclipse, because this method also sends
  /// the saved language (default "Engleski") as a second argument.
  /// </summary>
  public void RazneFunkcije(string arg)
  {
    moguNotifikacije = false;

    using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
    {
      using(AndroidJavaObject activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity"))
      {
        activity.Call("RazneFunkcije",arg,PlayerPrefs.GetString("jezik","Engleski"));
      }
    }
  }
  public void ProveriInterstitial(string arg)
  {
    // After a purchase the native query is skipped and "nema" is answered locally, so callers
    // still receive the normal callback.
    if(!PlayerPrefs.HasKey("KupioIgru"))
    {      
      PozoviEclipse("ProveriInterstitial",arg);          
    }
    else
    {
      ProverioInterstitial("nema");
    }
  }

  public void ProverioInterstitial(string arg)
  {
    // Only "ima" reports an interstitial; any other value reports none to the splash object.
    if(arg == "ima")
    {       
      if(GameObject.Find("SplashReklamePocetak") !=null)
      {
        GameObject.Find("SplashReklamePocetak").SendMessage("ImaInterstitial");
      }     
    }
    else
    {
      if(GameObject.Find("SplashReklamePocetak") !=null)
      {
        GameObject.Find("SplashReklamePocetak").SendMessage("NemaInterstitial");    
      }
    }
  }

  public void ProveriVideoReklame(string arg)
  {
    if(!PlayerPrefs.HasKey("KupioIgru"))
    {
      PozoviEclipse("ProveraVideoReklama",arg);
    }
    else
    {
      ProverioVideoReklame("nema");
    }
  }
  public void ProverioVideoReklame(string arg)
  {
    if(arg =="ima")
    {
          imaVideoReklame=true;
    }
    else
    {
      imaVideoReklame=false;
    }
  } 

  public void PustiVideoReklame(string arg)
  {
    // Sets both flags before playing, so listening and notifications stay off until the ad's
    // completion or sound-restore callbacks.
    moguNotifikacije = false;
        blokirajSlusanjeZbogVidea = true;
    PozoviEclipse("PustiVideoReklame",arg);
  }

  public void UgasiZvukZaVideoReklame(string arg)
  {
        blokirajSlusanjeZbogVidea = true;
    // Only mutes if music is enabled, so the later restore cannot switch on sound the player
    // turned off.
    if(SettingsScreenController.muzika )
    {
      AudioListener.volume = 0;
    }
  }

  public void UpaliZvukZaVideoReklame(string arg)
  {
        blokirajSlusanjeZbogVidea = false;
    if(SettingsScreenController.muzika )
    {
      AudioListener.volume = 1;
    }
  }
  public void OdgledaoVideoReklame(string arg)
  {
        blokirajSlusanjeZbogVidea = false;
    // Routes the video reward by the loaded scene index. The four main-scene variants count views
    // and open the reward dialog; other listed indices message that scene's controller. Index 5
    // and unlisted scenes do nothing.
    if(Application.loadedLevel == MainSetterController.babySanta_MainScene_Index ||
       Application.loadedLevel == MainSetterController.boySanta_MainScene_Index ||
       Application.loadedLevel == MainSetterController.manSanta_MainScene_Index ||
       Application.loadedLevel == MainSetterController.granpaSanta_MainScene_Index)
    {
      int brojOdgledanihVidea = PlayerPrefs.GetInt("brojOdgledanihVidea",0);
      brojOdgledanihVidea++;
      PlayerPrefs.SetInt("brojOdgledanihVidea",brojOdgledanihVidea);
      if(ScreenFlowController.screenFlowController!=null)
        ScreenFlowController.screenFlowController.UpaliRewardDijalog("Video");
    }
    else if(Application.loadedLevel ==2)
    {
      if(GameObject.Find("GlavnaKontrola") !=null)
      {
        GameObject.Find("GlavnaKontrola").SendMessage("OdgledaoVideoSmash");
      }
    }
    else if(Application.loadedLevel ==3)
    {
      if(GameObject.Find("Kontrola") !=null)
      {
        GameObject.Find("Kontrola").SendMessage("OdgledaoFlappyVideo");
      }
    }
    else if(Application.loadedLevel ==5)
    {
    }
    else if(Application.loadedLevel ==6)
    {
      if(GameObject.Find("KontrolaProtokaKrozEkraneZmija") !=null)
      {
        GameObject.Find("KontrolaProtokaKrozEkraneZmija").SendMessage("Ozivi");
      }
    }
        else if (Application.loadedLevel == 7)
        {
            if (GameObject.Find("Kontrola") != null)
            {
                GameObject.Find("Kontrola").SendMessage("OdgledaoVideoWatchOut");
            }
        }
        else if (Application.loadedLevel == 8)
    {
      if(GameObject.Find("kobeGlavni") !=null)
      {
        GameObject.Find("kobeGlavni").SendMessage("Ozivi");
      }
    }

    else if(Application.loadedLevel ==9)
    {
      if(GameObject.Find("EkraniMajmuni") !=null)
      {
        GameObject.Find("EkraniMajmuni").SendMessage("OdgledaoVideoMajmuni");
      }
    }
    else if(Application.loadedLevel==15)
    {
      // Both double-coin screens are notified, and each only if it is present.
      if(GameObject.Find("DoubleCoins1Ekran")!=null)
      {
        GameObject.Find("DoubleCoins1Ekran").SendMessage("VideoCompleted","sss");
      }
      if(GameObject.Find("DoubleCoinsMissingBonus2Ekran")!=null)
      {
        GameObject.Find("DoubleCoinsMissingBonus2Ekran").SendMessage("VideoCompleted","sss");
      }
    }
    else if(Application.loadedLevel == 16)
    {
      if(GameObject.Find("CommunicationColoringPages")!=null)
      {          
        GameObject.Find("CommunicationColoringPages").SendMessage("VideoWatchReaward","sss");
      }
    }
    else if(Application.loadedLevel == 30)
    {
      if(GameObject.Find("MenuFailed")!=null)
      {          
        GameObject.Find("MenuFailed").SendMessage("OdgledaoVideoConncet");
      }
    }
    else if(Application.loadedLevel == 33)
    {
      if(GameObject.Find("HolderTapTheColor")!=null)
      {
        GameObject.Find("HolderTapTheColor").SendMessage("OdgledaoTapTheColorVideo");
      }
    }

  }

  public void OnemoguciResume()
  {
    moguNotifikacije = false;
    PozoviEclipse("OnemoguciResume","sss");
  }

  public void ProveriDownload(string arg)
  {
    PozoviEclipse("ProveriDownload",arg);
  }

  public void ProveriDownloadObican()
  {
      PozoviEclipse("ProveriDownloadObican","sss");
  }

  public void VratiNakonProvere()
  {
    PozoviEclipse("VratiNakonProvere","sadsa");
  }

  public void VracaNakonProvere(string arg)
  {
    // Forwards only when the mini-games controller instance exists.
    if(MiniGamesScreenController.miniGamesScreenController != null)
    {  
      MiniGamesScreenController.miniGamesScreenController.ProverioDonwload(arg);
    }
  }

  public void UpaliBaner(string arg)
  {
    // Anything other than "yes" sends "no".
    if(arg=="yes")
    {
      PozoviEclipse("UpaliBanner","yes");
    }
    else
    {
      PozoviEclipse("UpaliBanner","no");
    }
  }
    /// <summary>
    /// Receives leaderboard scores; each ScoreZa method passes a fixed board index from 0 (Smash)
    /// to 8 (TapTheColor) together with the score.
    /// </summary>
    public GPlaySkripta saljiSkor;
    public void ScoreZaSmash(int arg)
    {
        Debug.Log("SkorZaSmash: "+arg);
        int broj =0;
        saljiSkor.PublishScore(broj,arg);
    }
    public void ScoreZaFlappy(int arg)
    {
        Debug.Log("ScoreZaFlappy: "+arg);
        int broj =1;
        saljiSkor.PublishScore(broj,arg);
    }
    public void ScoreZaConnect3(int arg)
    {
      Debug.Log("ScoreZaCatchTheDog: "+arg);
      int broj =2;
      saljiSkor.PublishScore(broj,arg);
    }
    public void ScoreZaSnakes(int arg)
    {
      Debug.Log("ScoreZaSnakes: "+arg);
      int broj =3;
      saljiSkor.PublishScore(broj,arg);
    }
    public void ScoreZaWatchOut(int arg)
    {
      Debug.Log("ScoreZaWatchOut: "+arg);
      int broj =4;
      saljiSkor.PublishScore(broj,arg);
    }

    public void ScoreZaJump(int arg)
    {
      Debug.Log("ScoreZaJump: "+arg);
      int broj =5;
      saljiSkor.PublishScore(broj,arg);
    }

    public void ScoreZaMajmune(int arg)
    {
      Debug.Log("ScoreZaMajmune: "+arg);
      int broj =6;
      saljiSkor.PublishScore(broj,arg);
    }

    public void ScoreZaChicken(int arg)
    {
      Debug.Log("ScoreZaCatchTheDog: "+arg);
      int broj =7;
      saljiSkor.PublishScore(broj,arg);
    }

    public void ScoreZaTapTheColor(int arg)
    {
      Debug.Log("ScoreZaCatchTheDog: "+arg);
      int broj =8;
      saljiSkor.PublishScore(broj,arg);
    }

  public void PodesiTekstZaShare(string arg)
  {
    // Chooses between two native share texts: "bojanaka" (the colouring scene) gets ShareGalery0,
    // everything else ShareGalery1.
    if(arg == "bojanaka")
    {
      RazneFunkcije("ShareGalery0");
    }
    else
    {
      RazneFunkcije("ShareGalery1");
    }    
  }

    public Texture2D watermark;
    /// <summary>
    /// Loads the image at path, blends the watermark into its bottom-right corner, and writes the
    /// result as PNG to SlikaZaShare/Photo.png. Each call overwrites the previous file. It returns
    /// that new path, which the share methods send instead of the original.
    /// </summary>
    string AddWatermark(string path, Texture2D watermark)
  {
    var bytes = System.IO.File.ReadAllBytes(path);
    // The 1x1 size is temporary; LoadImage resizes the texture to the decoded image.
    var tex = new Texture2D(1, 1, TextureFormat.ARGB32, false);
    tex.LoadImage(bytes);

    // calculate start positon
    var offsetX = tex.width - watermark.width;
    // Unity texture row 0 is the bottom, so y starting at 0 places the mark at the bottom edge.
    // For a 1080-wide photo and a 200-wide mark, x runs 880..1079.
    var offsetY = 0;

    // apply watermark
    for (int x = offsetX; x < tex.width; x++)
        {
            for (int y = offsetY; y < watermark.height; y++)
            {
                var color = tex.GetPixel(x, y);
                var mark = watermark.GetPixel(x - offsetX, y - offsetY);
                // Blends by the watermark's alpha: 0 keeps the photo pixel, 1 replaces it, and 0.5
                // mixes them evenly.
                var final = Color.Lerp(color, mark, mark.a / 1);
                tex.SetPixel(x, y, final);
            }
        }
    if(!System.IO.Directory.Exists(Application.persistentDataPath + "/SlikaZaShare"))
      System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/SlikaZaShare");

    var filename = Application.persistentDataPath + "/SlikaZaShare/" + "Photo.png";
    tex.Apply();
    var imgb = tex.EncodeToPNG();
    System.IO.File.WriteAllBytes(filename, imgb);

    return filename;
  }

  public void InstagramShareSlike (string arg)
  { 
    // The share text is set before the share call, so the native side has it when sharing starts.
    arg = AddWatermark(arg,watermark);

    if(Application.loadedLevel == 16)
    {
      PodesiTekstZaShare("bojanaka");
    }
    else
    {
      PodesiTekstZaShare("ostalo");
    }
    moguNotifikacije = false;
    PozoviEclipse("ShareSlikeIN",arg);
  }
  public void TwitterShareSlike (string arg)
  {
    arg = AddWatermark(arg,watermark);

    if(Application.loadedLevel == 16)
    {
      PodesiTekstZaShare("bojanaka");
    }
    else
    {
      PodesiTekstZaShare("ostalo");
    }
    moguNotifikacije = false;
        using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ShareSlikeTW", arg, PlayerPrefs.GetString("jezik", "Engleski"));
            }
        }
  }
  public void FaceShareSlike (string arg)
  {
    arg = AddWatermark(arg,watermark);

    if(Application.loadedLevel == 16)
    {
      PodesiTekstZaShare("bojanaka");
    }
    else
    {
      PodesiTekstZaShare("ostalo");
    }
    moguNotifikacije = false;
    PozoviEclipse("ShareSlikeFB",arg);
  } 
  public void TumbrlShareSlike(string arg)
  {
    // Unlike the other share methods, this passes the path unchanged, with no watermark and no
    // share text.
    moguNotifikacije = false;
    using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
    {
      using (AndroidJavaObject activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity"))
      {
        activity.Call("TumbrlShareSlike", arg, PlayerPrefs.GetString("jezik", "Engleski"));
      }
    }
  }
  public void DefaultShareSlike (string arg)
  {
    Debug.Log("IZ Unity Share Slike Default "+arg);
    arg = AddWatermark(arg,watermark); 
    if(Application.loadedLevel == 16)
    {
        PodesiTekstZaShare("bojanaka");
    }
    else
    {
        PodesiTekstZaShare("ostalo");
    }
    moguNotifikacije = false;
    PozoviEclipse("DefaultShareSlike",arg);
  }

  public void UspesanGoogleInvite(string arg)
  {
    PlayerPrefs.SetString("GoogleInvite","sss");
    // The invite is always recorded; the share-offer screen is told only in the main scenes.
    if(Application.loadedLevel == MainSetterController.babySanta_MainScene_Index ||
       Application.loadedLevel == MainSetterController.boySanta_MainScene_Index ||
       Application.loadedLevel == MainSetterController.manSanta_MainScene_Index ||
       Application.loadedLevel == MainSetterController.granpaSanta_MainScene_Index)
    {
      if(GameObject.Find("19SharePonude") !=null)
      {          
        GameObject.Find("19SharePonude").SendMessage("UspesanGoogleInvite");
      }
    }
  }

  public void ProveriUpdate()
  {
  }
  public void ProverioUpdate()
  {
   
  }
    public void LogujFlurryDogadjaj(string dog)
    {
        Debug.Log("flurry iz Unity: " + dog);
        using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("LogujFlurryDogadjaj",dog);
            }
        }
    }
  public void UcitajReklameMiniIgrice(string arg)
  {
  }

  public void CenaHandfullOfCoinsText(string cena)
  {
    // An empty price is ignored, so the last saved price stays.
    if(!string.IsNullOrEmpty(cena))
    {
      PlayerPrefs.SetString("CenaHandfullOfCoins",cena);
    }
  }

  public void CenaPileOfCoinsText(string cena)
  {
    if(!string.IsNullOrEmpty(cena))
    {
      PlayerPrefs.SetString("CenaPileOfCoins",cena);
    }
  }

  public void CenaBagOfCoinsText(string cena)
  {
    if(!string.IsNullOrEmpty(cena))
    {
      // The key is spelled CenaBegOfCoins; readers must use that exact key.
      PlayerPrefs.SetString("CenaBegOfCoins",cena);
    }
  }

  public void CenaChestOfCoinsText(string cena)
  {
    if(!string.IsNullOrEmpty(cena))
    {
      PlayerPrefs.SetString("CenaChestOfCoins",cena);
    }
  }

  public void CenaSafeOfCoinsText(string cena)
  {
    if(!string.IsNullOrEmpty(cena))
    {
      PlayerPrefs.SetString("CenaSafeOfCoins",cena);
    }
  }

  public void CenaSpecialOfferText(string cena)
  {
    if(!string.IsNullOrEmpty(cena))
    {
      PlayerPrefs.SetString("CenaSpecialOfferCoins",cena);
    }
  }

  /// <summary>
  /// Set when a purchase starts so OnApplicationPause can tell a purchase from a long absence;
  /// every resume clears it.
  /// </summary>
  bool pozvanInApp = false;

  public void InAppKupovina(string arg)
  {
    pozvanInApp = true;
    PozoviEclipse("InAppKupovina",arg);
  }
  public void KupioInApp(string arg)
  {
    // Any purchase, even of an unknown item, blocks Reklame for good; only the listed names add
    // coins.
    PlayerPrefs.SetString("BlokirajReklame","sss");
    if(arg =="HandfullOfCoins")
    {
      CoinsDiamondsController.IzmeniStanjeCoina(5000);
    }
    else if(arg=="PileOfCoins")
    {
      CoinsDiamondsController.IzmeniStanjeCoina(12000);
    }
    else if(arg=="BagOfCoins")
    {
      CoinsDiamondsController.IzmeniStanjeCoina(25000);
    }
    else if(arg=="ChestOfCoins")
    {
      CoinsDiamondsController.IzmeniStanjeCoina(60000);
    }
    else if(arg=="SafeOfCoins")
    {
      CoinsDiamondsController.IzmeniStanjeCoina(150000);
    }
    else if(arg=="SpecialOffer")
    {
      CoinsDiamondsController.IzmeniStanjeCoina(30000);
    }
  }
 

  public void OtvoriExternuIgru(string igra)
  {
    using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
    {
      using (AndroidJavaObject activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity"))
      {
        activity.Call("OtvoriExternuIgru",igra);
      }
    }
  }
  

  /// <summary>
  /// Calls a one-string method on the current Android activity; the using blocks release the Java
  /// references after each call.
  /// </summary>
  private void PozoviEclipse(string imeFunkcije, string parametar)
  {
    using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
    {
      using(AndroidJavaObject activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity"))
      {
        activity.Call(imeFunkcije, parametar);
      }
    }
  }
  public void OtkaziNotifikacije()
  {
    PozoviEclipse("BrisiSveNotifikacije","sss");
  }
  
 /// <summary>
 /// Enabled in Start; see OnApplicationPause.
 /// </summary>
 bool pauza =false;
  bool prviPutUlazi = true;
  float vremeIzlaska;
  float vremeVracanja;
  /// <summary>
  /// arg is true when going to the background and false on return; realtimeSinceStartup keeps
  /// counting while paused, so the difference is the time away.
  /// </summary>
  void OnApplicationPause(bool arg)
  {
    if(pauza)
    {
      if(arg)
      {
        vremeIzlaska = Time.realtimeSinceStartup;
      }
      if(!arg)
      {          
        ProveraInterneta();
        PodesiShopInstalirane();
        vremeVracanja = Time.realtimeSinceStartup;

        float vreme = vremeVracanja-vremeIzlaska;

        // An absence longer than 600 s, for example 700 s, with no purchase in progress only logs
        // here.
        if(vreme>600)
        {
          if(!pozvanInApp)
          {
            Debug.Log("********* Reklame posle 10 min ************");
          }
        }           
        pozvanInApp = false;
        // Also clears blokirajSlusanjeZbogVidea, so returning from any native screen restores
        // sound and listening.
        UpaliZvukZaVideoReklame("asdas");
      }
      }
    
  }
  public void TwitterShareSlikeSharePonuda(string arg)
  {
    // The argument is ignored; the fixed action name goes through RazneFunkcije with the saved
    // language.
    RazneFunkcije("ShareSlikeTW");
  } 

  public void DefaultShareSlikeSharePonuda(string arg)
  {
    RazneFunkcije("DefaultShareSlike");
  }

  public static bool aktivnoDugmeZaSnimanje = false;

  public void ProveriSnimanje(string arg)
  {
    // Acts only when the GooglePlay object exists and its script reports a login.
    if(GameObject.Find("GooglePlay") !=null)
    {
      if(GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().JelLogovan())
      {
        ProverioSnimanje("nema"); 
      }
    }
  }

  public void ProverioSnimanje(string arg)
  {   

    // Only "moze" enables the record button; the options button is then refreshed to match the new
    // flag.
    if(arg =="moze")
    {
      aktivnoDugmeZaSnimanje = true;        
    }
    else
    {
      aktivnoDugmeZaSnimanje = false; 
    }

    if(GameObject.Find("OptionsDugme") !=null)
    {
      GameObject.Find("OptionsDugme").GetComponent<OptionsButton>().PodesiDugmeSnimanje();
    }
  }
  public void UgasiSlusanjeZbogSnimanja()
  {
        // Stops listening in whichever of the three animation controllers exists in the current
        // scene.
        GameObject animacijaController = GameObject.Find("AnimationController");
    if (animacijaController != null && animacijaController.GetComponent<AnimationController>())
        {
            animacijaController.GetComponent<AnimationController>().UgasiSlushanje();
        }
        GameObject kontrolaAnimacija = GameObject.Find("KontrolaAnimacija");
        if (kontrolaAnimacija != null && kontrolaAnimacija.GetComponent<KontrolaAnimacijaTusiranje>() != null)
        {
            kontrolaAnimacija.GetComponent<KontrolaAnimacijaTusiranje>().UgasiSlusanje("fff");
        }
        GameObject kontrolaAnimacij_PranjeZuba = GameObject.Find("KontrolaAnimacija_PranjeZuba");
        if (kontrolaAnimacij_PranjeZuba != null && kontrolaAnimacij_PranjeZuba.GetComponent<KontrolaAnimacija_PranjeZuba>() != null)
        {
            kontrolaAnimacij_PranjeZuba.GetComponent<KontrolaAnimacija_PranjeZuba>().UgasiSlusanje("fff");
        }
    }
    public void PozoviSnimanje()
    {
        blokirajSlusanjeZbogVidea = true;
        UgasiSlusanjeZbogSnimanja();
    }
  public void ZavrsenoSnimanjeVidea(string arg)
  {
    // "sklonjen" unblocks listening; any other value keeps it blocked and stops listening again.
    if(arg=="sklonjen")
    { 
      blokirajSlusanjeZbogVidea = false;
    }
    else
    {
      blokirajSlusanjeZbogVidea = true;      
      UgasiSlusanjeZbogSnimanja();
    }    
  }

  public int ReturnCurrentAppVersion()
  {
    int version = 1;
    using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
    {
      using (AndroidJavaObject activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity"))
      {
        // The initial 1 is replaced by the value the activity returns.
        version = activity.Call<int>("ReturnCurrentAppVersion");
      }
    }

    Debug.Log("Iz ReturnCurrentAppVersion vraca verziju-->"+version);
    return version;
  }
    /// <summary>
    /// Unlike the string overload, this skips the KupioIgru check and calls the activity's
    /// no-argument method.
    /// </summary>
    public void ProveriInterstitial()
  {
    using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
    {
      using (AndroidJavaObject activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity"))
      {
        activity.Call("ProveriInterstitial");
      }
    }
  }
    public void ImaInterstitial(string s)
    {
      // Forwards the result to ReklamaNaPocetku if it is active.
      if(GameObject.Find("ReklamaNaPocetku")!=null)
      {
        GameObject.Find("ReklamaNaPocetku").SendMessage("ImaReklame");
      }
    }
    public void NemaInterstitial(string s)
    {
      if(GameObject.Find("ReklamaNaPocetku") !=null)
      {
        GameObject.Find("ReklamaNaPocetku").SendMessage("NemaReklame");
      }
    }



    public void ProveriNativeAd()
  {
  }

  public void UcitanNativeAd(string arg)
  {
    // Only "ima" marks the ad as loaded; otherwise the flag is cleared and the bubble is told to
    // hide.
    if(arg == "ima")
    {
      Debug.Log("KOMUNIKACIJA UCITAN NATIVE AD");
      NativeAdKontroler.ad_loaded = true;
    }
    else
    {
      Debug.Log("KOMUNIKACIJA NIJE UCITAN NATIVE AD");
      NativeAdKontroler.ad_loaded = false;
      if(GameObject.Find("NativeAdBubble") !=null)
      {
        GameObject.Find("NativeAdBubble").SendMessage("Iskljuci",string.Empty);
      }
    }
  }

  public void PodesiAdTitle(string arg)
  {
    // These setters store native ad text in NativeAdKontroler's static fields.
    NativeAdKontroler.title_text_str = arg;
  }

  public void PodesiCallToAction(string arg)
  {
    NativeAdKontroler.calltoaction_text_str = arg;
  }

  public void PodesiAdBody(string arg)
  {
    NativeAdKontroler.ad_text_str = arg;
  }

  public void PodesiAdChoiceUrl(string arg)
  {
    NativeAdKontroler.ad_choises_url = arg;
  }

  public void KliknutoInstallDugme()
  {
    using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
    {
      using (AndroidJavaObject activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity"))
      {
        activity.Call("KliknutoDugmeInstall",string.Empty);
      }
    }
  }
}
