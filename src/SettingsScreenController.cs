/*
 * Drives the settings screen. On enable it reads the music and notification preferences from
 * PlayerPrefs into static flags, asks the GooglePlay object for sign-in state, and shows the flag,
 * name and font of the saved language. KlikNa2DObjekat maps tapped object names to actions:
 * toggling sound or notifications, opening other screens, and saving or loading through the
 * GooglePlay object. ProverioGoogle stores the sign-in answer in prijavljen. The toggles write 1
 * for on and 2 for off back to PlayerPrefs and refresh the check marks through SrediChecks.
 */
using UnityEngine;

public class SettingsScreenController : MonoBehaviour
{
	private void Start()
	{
	}

	/// <summary>
	/// Refreshes the check marks and the language display from the current static flags, without
	/// rereading PlayerPrefs as OnEnable does.
	/// </summary>
	public void OsveziPosleLoad()
	{
		this.SrediChecks();
		this.SrediJezik();
	}

	private void OnEnable()
	{
		MutualItems2DRoomsController.mutualItems2DRoomsController.SetDateOfBirthAndSize();
		this.ProveriGoogle();
		// A missing key reads as 1, so music defaults to on; any other stored value, including the
		// 2 written by ToggleSound, means off.
		if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
		{
			SettingsScreenController.muzika = true;
		}
		else
		{
			SettingsScreenController.muzika = false;
		}
		if (PlayerPrefs.GetInt("NotificationOn", 1) == 1)
		{
			Komunikacija.notifDozvojene = true;
		}
		else
		{
			// The cancel message is only sent if an object named Komunikacija exists; the flag is
			// cleared either way.
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("OtkaziNotifikacije");
			}
			Komunikacija.notifDozvojene = false;
		}
		// First shows the flag at JezikEkran.brojJezika; SrediJezik at the end then resets the
		// flags and label from the saved language string.
		for (int i = 0; i < this.zastaveDrzava.Length; i++)
		{
			if (JezikEkran.brojJezika == i)
			{
				this.zastaveDrzava[i].SetActive(true);
			}
			else
			{
				this.zastaveDrzava[i].SetActive(false);
			}
		}
		this.imeJezika.text = this.Imena[JezikEkran.brojJezika];
		this.SrediFontZaJezik();
		this.SrediChecks();
		this.SrediJezik();
	}

	private void SrediJezik()
	{
		// Looks up the saved name in ImenaLok. For example Ruski matches index 3, so flag 3 turns
		// on and the label shows Imena[3]. If no name matches, num stays -1, every flag is hidden
		// and the label keeps its earlier text.
		string @string = PlayerPrefs.GetString("jezik", "Engleski");
		int num = -1;
		for (int i = 0; i < this.zastaveDrzava.Length; i++)
		{
			// There is no break, so if a name appears twice the last matching index wins.
			if (this.ImenaLok[i] == @string)
			{
				num = i;
			}
		}
		for (int j = 0; j < this.zastaveDrzava.Length; j++)
		{
			if (j == num)
			{
				this.zastaveDrzava[j].SetActive(true);
				this.imeJezika.text = this.Imena[j];
				this.SrediFontZaJezik();
			}
			else
			{
				this.zastaveDrzava[j].SetActive(false);
			}
		}
	}

	private void SrediFontZaJezik()
	{
		string @string = PlayerPrefs.GetString("jezik", "Engleski");
		// Tajlandski gets its own font and material. Ruski, Arapski, Kineski, Japanski, Koreanski
		// and Vijetnamski share istocnjackiFont. Every other name, including the default Engleski,
		// uses ObicanFont.
		if (@string == "Tajlandski")
		{
			this.imeJezika.font = this.taiFont;
			this.imeJezika.GetComponent<Renderer>().material = this.taiMaterijal;
		}
		else if (@string == "Ruski")
		{
			this.imeJezika.font = this.istocnjackiFont;
			this.imeJezika.GetComponent<Renderer>().material = this.istocnjackiMaterijal;
		}
		else if (@string == "Arapski")
		{
			this.imeJezika.font = this.istocnjackiFont;
			this.imeJezika.GetComponent<Renderer>().material = this.istocnjackiMaterijal;
		}
		else if (@string == "Kineski")
		{
			this.imeJezika.font = this.istocnjackiFont;
			this.imeJezika.GetComponent<Renderer>().material = this.istocnjackiMaterijal;
		}
		else if (@string == "Japanski")
		{
			this.imeJezika.font = this.istocnjackiFont;
			this.imeJezika.GetComponent<Renderer>().material = this.istocnjackiMaterijal;
		}
		else if (@string == "Koreanski")
		{
			this.imeJezika.font = this.istocnjackiFont;
			this.imeJezika.GetComponent<Renderer>().material = this.istocnjackiMaterijal;
		}
		else if (@string == "Vijetnamski")
		{
			this.imeJezika.font = this.istocnjackiFont;
			this.imeJezika.GetComponent<Renderer>().material = this.istocnjackiMaterijal;
		}
		else
		{   //Default
			this.imeJezika.font = this.ObicanFont;
			this.imeJezika.GetComponent<Renderer>().material = this.ObicanFontMaterijal;
		}
	}

	private void SrediChecks()
	{
		if (SettingsScreenController.muzika)
		{
			this.checkMuzika.SetActive(true);
		}
		else
		{
			this.checkMuzika.SetActive(false);
		}
		if (Komunikacija.notifDozvojene)
		{
			this.checkNotif.SetActive(true);
		}
		else
		{
			this.checkNotif.SetActive(false);
		}
	}

	private void ToggleSound()
	{
		if (SettingsScreenController.muzika)
		{
			SettingsScreenController.muzika = false;
			// Off is stored as 2, not 0, and OnEnable treats any value other than 1 as off. Muting
			// sets AudioListener.volume, which silences all audio, not only music.
			PlayerPrefs.SetInt("MuzikaOn", 2);
			AudioListener.volume = 0f;
		}
		else
		{
			SettingsScreenController.muzika = true;
			PlayerPrefs.SetInt("MuzikaOn", 1);
			AudioListener.volume = 1f;
		}
		this.SrediChecks();
	}

	private void ToggleWidget()
	{
	}

	/// <summary>
	/// Only the flag and the preference change here; the cancel message is sent by OnEnable, when
	/// the stored value is not 1.
	/// </summary>
	private void ToggleNotif()
	{
		if (Komunikacija.notifDozvojene)
		{
			Komunikacija.notifDozvojene = false;
			PlayerPrefs.SetInt("NotificationOn", 2);
		}
		else
		{
			Komunikacija.notifDozvojene = true;
			PlayerPrefs.SetInt("NotificationOn", 1);
		}
		this.SrediChecks();
	}

	/// <summary>
	/// Receives the name of the tapped object; a name that matches no branch does nothing.
	/// </summary>
	public void KlikNa2DObjekat(string imeObjekta)
	{
		UnityEngine.Debug.Log("ime : " + imeObjekta);
		if (imeObjekta == "xSettingsDugme")
		{
			SoundController.soundController.PustiZvuk(0);
			ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
		}
		else if (imeObjekta == "SoundButton")
		{
			SoundController.soundController.PustiZvuk(0);
			this.ToggleSound();
		}
		else if (imeObjekta == "NotificationButton")
		{
			SoundController.soundController.PustiZvuk(0);
			this.ToggleNotif();
		}
		else if (imeObjekta == "LanguageButton")
		{
			SoundController.soundController.PustiZvuk(0);
			ScreenFlowController.screenFlowController.UpaliOdabirJezika();
		}
		else if (imeObjekta == "GalleryButton")
		{
			SoundController.soundController.PustiZvuk(0);
			UnityEngine.Debug.Log("GalleryButton");
			ScreenShotKontroler.screenShotKontroler.Galerija();
		}
		else if (imeObjekta == "LegalAndSupportButton")
		{
			SoundController.soundController.PustiZvuk(0);
			ScreenFlowController.screenFlowController.UpaliLeagalandSupport();
		}
		else if (imeObjekta == "HowToPlayButton")
		{
			SoundController.soundController.PustiZvuk(0);
			Komunikacija.moguNotifikacije = false;
			LoaderController.loaderController.LoaderTutorijal.SetActive(true);
		}
		else if (imeObjekta == "MoreGamesButton")
		{
			SoundController.soundController.PustiZvuk(0);
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "MoreGames");
			}
		}
		else if (imeObjekta == "SaveButton")
		{
			// Saves to the cloud only if ProverioGoogle last reported logovan; otherwise it sends
			// LogujSe with true to the GooglePlay object.
			if (this.prijavljen)
			{
				SoundController.soundController.PustiZvuk(0);
				if (GameObject.Find("GooglePlay") != null)
				{
					GameObject.Find("GooglePlay").SendMessage("_SaveToCloud");
				}
			}
			else
			{
				SoundController.soundController.PustiZvuk(0);
				if (GameObject.Find("GooglePlay") != null)
				{
					GameObject.Find("GooglePlay").SendMessage("LogujSe", true);
				}
			}
		}
		else if (imeObjekta == "LoadButton")
		{
			SoundController.soundController.PustiZvuk(0);
			if (GameObject.Find("GooglePlay") != null)
			{
				GameObject.Find("GooglePlay").SendMessage("_LoadFromCloud");
			}
		}
	}

	/// <summary>
	/// With on equal to 0 it remembers arg in pom and sets the animator bool. With any other value
	/// it ignores arg and clears the bool on the remembered object. Objects that are not found by
	/// name, or that have no Animator, are skipped.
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
		// The ray comes from the HUD camera; only a hit within 30 units counts, and a miss returns
		// an empty string.
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out raycastHit, 30f))
		{
			return raycastHit.transform.name;
		}
		return string.Empty;
	}

	public void ImaSaveove(bool ima)
	{
		this.loadDugme.SetActive(ima);
	}

	private void ProveriGoogle()
	{
		if (GameObject.Find("GooglePlay") != null)
		{
			// This only requests a check; prijavljen changes only when ProverioGoogle is called.
			GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().ProveriSignIn();
		}
	}

	public void ProverioGoogle(string pom)
	{
		UnityEngine.Debug.Log("proverio google: " + pom);
		// Any answer other than exactly logovan marks the user as signed out.
		if (pom == "logovan")
		{
			this.prijavljen = true;
		}
		else
		{
			this.prijavljen = false;
		}
	}

	public static SettingsScreenController settingsScreenController;

	private string rez2dKamera;

	public GameObject checkMuzika;
	public GameObject checkNotif;
	public GameObject[] zastaveDrzava;
	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	public Font taiFont;
	public Material taiMaterijal;
	public Font istocnjackiFont;
	public Material istocnjackiMaterijal;
	public TextMesh imeJezika;
	/// <summary>
	/// Starts true, so music counts as on before OnEnable reads the preference.
	/// </summary>
	public static bool muzika = true;
	/// <summary>
	/// Saved language names, index-aligned with the display names in Imena and with the
	/// zastaveDrzava flags.
	/// </summary>
	private string[] ImenaLok = new string[] {
		"Engleski",
		"Francuski",
		"Spanski",
		"Ruski",
		"Portugalski",
		"Nemacki",
		"Arapski",
		"Holandski",
		"Turski",
		"Danski",
		"Italijanski",
		"Vijetnamski",
		"Malezijski",
		"Indonezanski",
		"Tajlandski",
		"Poljski",
		"Srpski",
		"Hrvatski",
		"Kineski",
		"Norveski",
		"Svedski",
		"Japanski",
		"Ceski",
		"Koreanski",
		"Madjarski",
		"Rumunski"
	};
	private string[] Imena = new string[]
	{
		"English",
		"FRANÇAIS",
		"ESPAÑOL",
		"PУССКИЙ",
		"PORTUGUÊS",
		"DEUTSCH",
		"العربية",
		"NEDERLANDS",
		"TÜRK",
		"DANSKE",
		"ITALIANO",
		"VIỆT",
		"MELAYU",
		"INDONESIA",
		"ภาษาไทย",
		"POLISH",
		"SRPSKI",
		"HRVATSKI",
		"CHINA",
		"NORWEGIAN",
		"SVENSKA",
		"日本語",
		"ČEŠTINA",
		"한국어/조선말",
		"MAGYAR",
		"ROMÂNĂ"
	};
	private Vector3 pocetnaSlider;
	private float granicaDole;
	private float granicaGore;
	private Vector3 pocetnaMis;
	private float vremeKlika;
	public GameObject loadDugme;
	private bool prijavljen;
	/// <summary>
	/// Name of the object whose press animation was last started; the release clears the bool on
	/// this object.
	/// </summary>
	private string pom = string.Empty;
}
