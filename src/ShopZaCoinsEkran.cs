/*
 * Runs the coin shop screen, which switches between a coins panel and a chests panel. On enable it
 * starts the shop loop sound, points the scroll canvas at the HUD camera and sets the
 * special-offer, share and follow buttons. It also fills prices shortly after and polls video-ad
 * availability once a second until disabled. Update raycasts taps from the HUD camera and treats a
 * press and release on the same object as a click. KlikNa2DObjekat turns that click into a
 * purchase, a panel switch or navigation back to the screen the shop came from. Chests are bought
 * with coins and remembered by PlayerPrefs keys.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ShopZaCoinsEkran : MonoBehaviour
{
	public void PodesiCenu()
	{
		// Each price comes from PlayerPrefs with a fixed fallback. ceneInapovaTXT needs at least
		// six entries in this order: special offer, handful, pile, bag, chest, safe.
		this.ceneInapovaTXT[0].text = PlayerPrefs.GetString("CenaSpecialOfferCoins", "$4.99");
		this.ceneInapovaTXT[1].text = PlayerPrefs.GetString("CenaHandfullOfCoins", "$1.99");
		this.ceneInapovaTXT[2].text = PlayerPrefs.GetString("CenaPileOfCoins", "$4.99");
		this.ceneInapovaTXT[3].text = PlayerPrefs.GetString("CenaBegOfCoins", "$5.99");
		this.ceneInapovaTXT[4].text = PlayerPrefs.GetString("CenaChestOfCoins", "$19.99");
		this.ceneInapovaTXT[5].text = PlayerPrefs.GetString("CenaSafeOfCoins", "$49.99");
	}

	private void Start()
	{
		// Start opens the coins panel once; OnEnable does not switch panels, so a later re-enable
		// shows whichever panel was last open.
		this.podesioEkrane = false;
		this.UpaliShopZaKoine();
	}

	private void PodesiKovcege()
	{
		// Only the presence of the key matters, not its value; without it the closed chest is
		// shown.
		if (PlayerPrefs.HasKey("kovceg1kupljen"))
		{
			this.kovceg1Otvoren.SetActive(true);
			this.kovceg1Zatvoren.SetActive(false);
		}
		else
		{
			this.kovceg1Otvoren.SetActive(false);
			this.kovceg1Zatvoren.SetActive(true);
		}
		if (PlayerPrefs.HasKey("kovceg2kupljen"))
		{
			this.kovceg2Otvoren.SetActive(true);
			this.kovceg2Zatvoren.SetActive(false);
		}
		else
		{
			this.kovceg2Otvoren.SetActive(false);
			this.kovceg2Zatvoren.SetActive(true);
		}
	}

	private void OnDisable()
	{
		// Stops the repeating ad poll started in OnEnable and silences all sounds whenever the
		// shop is hidden.
		CancelInvoke("ProveravajVideoReklame");
		SoundController.soundController.ZaustaviSveZvuke();
	}

	private void OnEnable()
	{
		SoundController.soundController.PustiLoop(77);
		this.canvasScroll.GetComponent<Canvas>().worldCamera = Scene2dController.scene2DController.HudCamera;
		this.PodesiDugmice();
		this.podesioEkrane = false;
		// Prices are filled 0.1 s after enabling, through PostaviCene.
		StartCoroutine("PostaviCene");
		// Polls immediately, then every second while the object stays enabled.
		InvokeRepeating("ProveravajVideoReklame", 0f, 1f);
		this.PodesiKovcege();
		if (Komunikacija.mainComunication != null)
		{
			Komunikacija.mainComunication.ProveraInterneta();
		}
	}

	private void UpaliShopZaKoine()
	{
		this.chestsDeo.SetActive(false);
		this.coinsDeo.SetActive(true);
	}

	private void UpaliShopZaKovcege()
	{
		this.chestsDeo.SetActive(true);
		this.coinsDeo.SetActive(false);
	}

	private IEnumerator PostaviCene()
	{
		yield return new WaitForSeconds(0.1f);
		this.PodesiCenu();
		yield break;
	}

	public void PodesiDugmicePosleProvere()
	{
		this.PodesiDugmice();
	}

	private void ProveravajVideoReklame()
	{
		// The buttons follow the flag as it stands before the new check is requested, so each tick
		// shows the state left by earlier checks.
		if (Komunikacija.imaVideoReklame)
		{
			this.videoAktivanDugme.SetActive(true);
			this.videoNeaktivanDugme.SetActive(false);
		}
		else
		{
			this.videoAktivanDugme.SetActive(false);
			this.videoNeaktivanDugme.SetActive(true);
		}
		if (Komunikacija.mainComunication != null)
		{
			Komunikacija.mainComunication.ProveriVideoReklame("ostalo");
		}
	}

	public void PodesavamAkoImaInstalirane()
	{
		// Writes the same non-empty string under six Ima keys and turns the video-ads flag on.
		PlayerPrefs.SetString("ImaFacebook", "sadsad");
		PlayerPrefs.SetString("ImaTwitter", "sadsad");
		PlayerPrefs.SetString("ImaVK", "sadsad");
		PlayerPrefs.SetString("ImaYoutube", "sadsad");
		PlayerPrefs.SetString("ImaInstagram", "sadsad");
		PlayerPrefs.SetString("ImaTumblr", "sadsad");
		Komunikacija.imaVideoReklame = true;
	}

	private void PodesiDugmice()
	{
		UnityEngine.Debug.Log("prikaziSpecial " + Komunikacija.prikaziSpecial.ToString());
		if (Komunikacija.prikaziSpecial)
		{
			this.specialOfferDugme.SetActive(true);
			this.specialOfferDugme2.SetActive(true);
		}
		else
		{
			this.specialOfferDugme.SetActive(false);
			this.specialOfferDugme2.SetActive(false);
		}
		// Each offer list first refreshes its installed-app check, and its button is hidden only
		// when it counts zero active offers.
		this.sharePonude.ProveriInstaliraneApp();
		if (this.sharePonude.PrebrojAktivnePonude() == 0)
		{
			this.shareGO.SetActive(false);
		}
		else
		{
			this.shareGO.SetActive(true);
		}
		this.followPonude.ProveriInstaliraneApp();
		if (this.followPonude.PrebrojAktivnePonude() == 0)
		{
			this.followGO.SetActive(false);
		}
		else
		{
			this.followGO.SetActive(true);
		}
		this.brojKoinaShare.text = this.sharePonude.VratiBrojKoinaZaShare();
		this.brojKoinaFollow.text = this.followPonude.VratiBrojKoinaZaFollow();
	}

	public void AktivanSlajder(bool arg)
	{
	}

	private void Update()
	{
		// Escape is handled in priority order. It closes a Chartboost ad if one is shown.
		// Otherwise, if the matching from-flag is set, it clears that flag and calls UpaliBojanke,
		// UpaliJelku or UpaliFrizider. Otherwise it goes to the previous room unless a dialog is
		// active.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Komunikacija.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else if (Komunikacija.upaliShopIzBojanke)
			{
				Komunikacija.upaliShopIzBojanke = false;
				ScreenFlowController.screenFlowController.UpaliBojanke();
			}
			else if (Komunikacija.upaliShopIzJelku)
			{
				Komunikacija.upaliShopIzJelku = false;
				ScreenFlowController.screenFlowController.UpaliJelku();
			}
			else if (FrizideriSvi.shopIzFrizidera)
			{
				FrizideriSvi.shopIzFrizidera = false;
				ScreenFlowController.screenFlowController.UpaliFrizider();
			}
			else if (!Dialogs2DController.aktivanDijalog)
			{
				ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
			}
		}
		if (Input.GetMouseButtonDown(0))
		{
			// The press records the name under the pointer, and the release counts as a click only
			// if the same name is hit, so dragging off a button cancels it. A press and release on
			// nothing compare as two empty strings, so KlikNa2DObjekat gets an empty name and only
			// plays the click sound.
			this.rez2dKamera = this.RaycastFunct2DCamera(Input.mousePosition);
			this.aktivanSlajder = false;
			this.AnimacijaDugmeta(this.rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string text = this.RaycastFunct2DCamera(Input.mousePosition);
			if (this.aktivanSlajder)
			{
				this.aktivanSlajder = false;
				this.AnimacijaDugmeta(this.rez2dKamera, 1);
				return;
			}
			if (this.rez2dKamera == text)
			{
				this.KlikNa2DObjekat(text);
			}
			this.AnimacijaDugmeta(this.rez2dKamera, 1);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		// The click sound plays for every name, including names that match no branch.
		SoundController.soundController.PustiZvuk(0);
		UnityEngine.Debug.Log("klik na " + imeObjekta);
		if (imeObjekta == "CloseDuggme")
		{
			// Close checks the fridge flag first, while Escape checks it last, so with several
			// flags set the two can lead to different screens.
			if (FrizideriSvi.shopIzFrizidera)
			{
				FrizideriSvi.shopIzFrizidera = false;
				ScreenFlowController.screenFlowController.UpaliFrizider();
			}
			else if (Komunikacija.upaliShopIzBojanke)
			{
				Komunikacija.upaliShopIzBojanke = false;
				ScreenFlowController.screenFlowController.UpaliBojanke();
			}
			else if (Komunikacija.upaliShopIzJelku)
			{
				Komunikacija.upaliShopIzJelku = false;
				ScreenFlowController.screenFlowController.UpaliJelku();
			}
			else
			{
				ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
			}
		}
		else if (imeObjekta == "DugmeShopItemWatch")
		{
			// The video item and each paid item need Komunikacija.ImaNet; offline, a toast is
			// requested instead, and nothing happens if mainComunication is null.
			if (Komunikacija.ImaNet)
			{
				if (Komunikacija.mainComunication != null)
				{
					Komunikacija.mainComunication.PustiVideoReklame("shop");
				}
			}
			else if (Komunikacija.mainComunication != null)
			{
				Komunikacija.mainComunication.RazneFunkcije("NemaNetToast");
			}
		}
		else if (imeObjekta == "DugmeShopItemSpecial")
		{
			if (Komunikacija.ImaNet)
			{
				if (Komunikacija.mainComunication != null)
				{
					Komunikacija.mainComunication.InAppKupovina("SpecialOffer");
				}
			}
			else if (Komunikacija.mainComunication != null)
			{
				Komunikacija.mainComunication.RazneFunkcije("NemaNetToast");
			}
		}
		else if (imeObjekta == "DugmeShopItemHandfull")
		{
			if (Komunikacija.ImaNet)
			{
				if (Komunikacija.mainComunication != null)
				{
					Komunikacija.mainComunication.InAppKupovina("HandfullOfCoins");
				}
			}
			else if (Komunikacija.mainComunication != null)
			{
				Komunikacija.mainComunication.RazneFunkcije("NemaNetToast");
			}
		}
		else if (imeObjekta == "DugmeShopItemPile")
		{
			if (Komunikacija.ImaNet)
			{
				if (Komunikacija.mainComunication != null)
				{
					Komunikacija.mainComunication.InAppKupovina("PileOfCoins");
				}
			}
			else if (Komunikacija.mainComunication != null)
			{
				Komunikacija.mainComunication.RazneFunkcije("NemaNetToast");
			}
		}
		else if (imeObjekta == "DugmeShopItemBag")
		{
			if (Komunikacija.ImaNet)
			{
				if (Komunikacija.mainComunication != null)
				{
					Komunikacija.mainComunication.InAppKupovina("BagOfCoins");
				}
			}
			else if (Komunikacija.mainComunication != null)
			{
				Komunikacija.mainComunication.RazneFunkcije("NemaNetToast");
			}
		}
		else if (imeObjekta == "DugmeShopItemChest")
		{
			if (Komunikacija.ImaNet)
			{
				if (Komunikacija.mainComunication != null)
				{
					Komunikacija.mainComunication.InAppKupovina("ChestOfCoins");
				}
			}
			else if (Komunikacija.mainComunication != null)
			{
				Komunikacija.mainComunication.RazneFunkcije("NemaNetToast");
			}
		}
		else if (imeObjekta == "DugmeShopItemSafe")
		{
			if (Komunikacija.ImaNet)
			{
				if (Komunikacija.mainComunication != null)
				{
					Komunikacija.mainComunication.InAppKupovina("SafeOfCoins");
				}
			}
			else if (Komunikacija.mainComunication != null)
			{
				Komunikacija.mainComunication.RazneFunkcije("NemaNetToast");
			}
		}
		else if (imeObjekta == "DugmeShopItemShare")
		{
			ScreenFlowController.screenFlowController.UpaliSharePonude();
		}
		else if (imeObjekta == "DugmeShopItemFollow")
		{
			ScreenFlowController.screenFlowController.UpaliFollowPonude();
		}
		else if (imeObjekta == "CoinsShopDugme")
		{
			this.UpaliShopZaKoine();
		}
		else if (imeObjekta == "PremiumShopDugme")
		{
			this.UpaliShopZaKovcege();
		}
		else if (imeObjekta == "DugmeKovceg1")
		{
			// Chest 1 costs 25000 coins and chest 2 costs 70000. If ProveriDaLiImaDovoljnoKoina
			// returns true, the key is saved, the chest visuals refresh and the rewards unlock;
			// otherwise the coins panel opens.
			if (CoinsDiamondsController.coinsDiamondsController.ProveriDaLiImaDovoljnoKoina(this.cenaKovceg1))
			{
				PlayerPrefs.SetString("kovceg1kupljen", "aaaa");
				this.PodesiKovcege();
				this.KupljenKovceg1();
			}
			else
			{
				this.UpaliShopZaKoine();
			}
		}
		else if (imeObjekta == "DugmeKovceg2")
		{
			if (CoinsDiamondsController.coinsDiamondsController.ProveriDaLiImaDovoljnoKoina(this.cenaKovceg2))
			{
				PlayerPrefs.SetString("kovceg2kupljen", "aaaa");
				this.PodesiKovcege();
				this.KupljenKovceg2();
			}
			else
			{
				this.UpaliShopZaKoine();
			}
		}
	}

	private void KupljenKovceg1()
	{
		// Unlocks the chest's items, records in KovceziSoba which chest was bought, shows the
		// reward screen and deactivates the shop, which runs OnDisable.
		ChestItemUnlockerController.UnlockChestElements(ChestItemUnlockerController.ChestType.Chest1);
		KovceziSoba.kupioKovceg1 = true;
		this.dodelaNagradaEkran.SetActive(true);
		gameObject.SetActive(false);
	}

	private void KupljenKovceg2()
	{
		ChestItemUnlockerController.UnlockChestElements(ChestItemUnlockerController.ChestType.Chest2);
		// Chest 2 is signalled by setting kupioKovceg1 to false.
		KovceziSoba.kupioKovceg1 = false;
		this.dodelaNagradaEkran.SetActive(true);
		gameObject.SetActive(false);
	}

	private void OnApplicationPause(bool paused)
	{
		// On resume the buttons are refreshed after 0.5 s, so installed apps and the special-offer
		// flag are read again.
		if (!paused)
		{
			StartCoroutine("PodesiDugmicePosleVracanjauIgru");
		}
	}

	private IEnumerator PodesiDugmicePosleVracanjauIgru()
	{
		yield return new WaitForSeconds(0.5f);
		this.PodesiDugmice();
		yield break;
	}

	/// <summary>
	/// With on equal to 0 it stores arg in pom and sets the animator bool; otherwise it clears the
	/// bool on the object named in pom and ignores arg.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			this.pom = arg;
			if (GameObject.Find(this.pom) != null && GameObject.Find(this.pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else if (GameObject.Find(this.pom) != null && GameObject.Find(this.pom).GetComponent<Animator>() != null)
		{
			GameObject.Find(this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}

	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit raycastHit;
		// Only the nearest hit within 30 units of the HUD camera ray is named; a miss returns an
		// empty string.
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out raycastHit, 30f))
		{
			return raycastHit.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Coin price of chest 1, passed to ProveriDaLiImaDovoljnoKoina before the purchase.
	/// </summary>
	private int cenaKovceg1 = 25000;

	private int cenaKovceg2 = 70000;

	public SharePonudeDijalog sharePonude;

	public ShareFollowPonude followPonude;

	public GameObject shareGO;

	public GameObject followGO;

	public TextMesh coinsNumberTextMesh;

	private float vremeKlika;

	private string rez2dKamera;

	public static ShopZaCoinsEkran shopZaCoinsEkran = null;

	public static bool buyFullGameIzShopa;

	public static bool miniGamesIzShopa;

	public UnityEngine.UI.Text[] ceneInapovaTXT;

	public GameObject specialOfferDugme;

	public GameObject specialOfferDugme2;

	public GameObject sharePonudeDugme;

	public GameObject shareFollowDugme;

	public GameObject videoAktivanDugme;

	public GameObject videoNeaktivanDugme;

	public GameObject chestsDeo;

	public GameObject coinsDeo;

	public GameObject kovceg1Otvoren;

	public GameObject kovceg1Zatvoren;

	public GameObject kovceg2Otvoren;

	public GameObject kovceg2Zatvoren;

	public UnityEngine.UI.Text brojKoinaShare;

	public UnityEngine.UI.Text brojKoinaFollow;

	public GameObject canvasScroll;

	private bool podesioEkrane;
	private bool restore;
	private bool aktivanSlajder;
	private bool facelike;
	private bool companylike;
	private bool share;
	private bool followonvk;
	private bool youtube;
	private bool followTwitter;
	private bool twitshare;
	public GameObject dodelaNagradaEkran;


	/// <summary>
	/// Name of the object whose press animation was last started.
	/// </summary>
	private string pom = string.Empty;
}
