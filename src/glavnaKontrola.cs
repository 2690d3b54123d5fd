/*
 * Controls one round of a zombie-tapping mini game. It switches between start, gameplay, pause,
 * revive and end screens, and counts kills, misses and coins. At game over it writes the high
 * score and coin total to PlayerPrefs. Update routes Escape, touches on objects whose names
 * contain "Zombi", and button clicks matched by name between mouse press and release. Five misses,
 * or a "ZombiPropus" tap, lead to UpaliKraj, which may show the revive screen first.
 * PoginuoSigurnoSmash then finishes the round once, guarded by upalioKraj.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class glavnaKontrola : MonoBehaviour {
	
	public KontrolaZvukaSmash pustiZvuk;
	/// <summary>
	/// Static; set when the round ends, it stops zombie touches in Update, and PodesiNaPocetku
	/// clears it.
	/// </summary>
	public static bool KrajIgre=false;
	public GameObject[] srca;
	public Transform holderZombija;
	public GameObject gameplayEkran;
	public GameObject pauzaEkran;
	public GameObject pocetniEkran;
	public GameObject krajEkran;
	public GameObject hudEkran;
	private int brojaUbistva;
	private int brojaPromasaja;
	/// <summary>
	/// Never assigned in this class, so counters and labels reset to the default 0.
	/// </summary>
	private int resetVrednost;
	/// <summary>
	/// Coins earned this round; a restart reloads the scene, so a new instance starts at 0.
	/// </summary>
	private int brojNovcica;
	public TextMesh brojUbistvaTXT;
	public TextMesh brojCoinaTXT;
	public TextMesh vrednostScoreTXT;
	public TextMesh trenutnavrednostScoreTXT;
	public TextMesh BrojSakupljenihNovcicaTXT;
	public static bool upaljenaPauza;
	public static bool aktivanPocetniEkran;
	public static bool aktivanKrajEkran;
	/// <summary>
	/// Static, so it survives the scene reload in Restartuj and tells the new instance to skip the
	/// start screen.
	/// </summary>
	private static bool restartujem;
	
	public int KojaIgrica;
	
	private string rez;
	
	public GameObject Loader;
	public GameObject revievEkran;
	/// <summary>
	/// Ensures score and coins are saved only once per round, whichever end path runs first.
	/// </summary>
	private bool upalioKraj;
	/// <summary>
	/// True for one second after an end or revive screen opens; Restart, Quit and Leaderboard
	/// clicks are ignored meanwhile.
	/// </summary>
	private bool blokirajKliknaSek;
	public static bool pauziranoJe;	
	/// <summary>
	/// Lets the body of UpaliKraj run once; OdgledaoVideoSmash sets it back to true.
	/// </summary>
	private bool jednomUpaliKrajIgre=true;
	
	void Awake () {
		Screen.orientation = ScreenOrientation.Portrait;
		// Resets to normal speed on every scene load.
		Time.timeScale=1;
	}
	private string pom=string.Empty;
	/// <summary>
	/// True until Start finishes, so OnApplicationPause ignores pause events that arrive before
	/// setup.
	/// </summary>
	private bool prviPut= true;
	void Start () {
		if(GameObject.Find("Komunikacija")!=null)
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","minigames");

		// Music is on by default; any stored value other than 1 mutes all audio.
		if(PlayerPrefs.GetInt("MuzikaOn",1)==1)
			AudioListener.volume=1;
		else
			AudioListener.volume=0;

		if(MisijeGlavnaKontrola.kontrolaMisija!=null)
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(14,1,14);
		
		gameplayEkran.SetActive(false);
		pauzaEkran.SetActive(false);
		pocetniEkran.SetActive(false);
		krajEkran.SetActive(false);

		
		// Runs after every screen is hidden, so it decides alone which screen appears first.
		PodesiNaPocetku();		
		upalioKraj=false;		
		prviPut=false;
	}
	
	void PodesiNaPocetku()
	{
		// On a first load it shows the start screen. After Restartuj it goes straight to gameplay
		// and clears the flag, so a later fresh load shows the start screen again.
		if(!restartujem)
		{
            hudEkran.SetActive(false);
			pocetniEkran.SetActive(true);
			aktivanPocetniEkran=true;
		}else
		{
            hudEkran.SetActive(true);
			restartujem = false;
			gameplayEkran.SetActive(true);
		}
		upaljenaPauza=false;				
		KrajIgre = false;
		aktivanKrajEkran = false;
		brojaUbistva=resetVrednost;
		brojaPromasaja = resetVrednost;
		brojUbistvaTXT.text=resetVrednost.ToString();
		brojCoinaTXT.text = resetVrednost.ToString();
		vrednostScoreTXT.text=resetVrednost.ToString();
		trenutnavrednostScoreTXT.text=resetVrednost.ToString();
    }
	
	/// <summary>
	/// Every tapped zombie counts as a kill, then its exact name chooses the sound and coin reward.
	/// For example, "ZombiObican31" stops loop 6, plays sound 6 and adds 2 coins half a second
	/// later.
	/// </summary>
	void PodesiBrojUbisva(string arg)
	{
		brojaUbistva++;
		brojUbistvaTXT.text = brojaUbistva.ToString();

		if(arg.Contains("ZombiPropus"))
		{
			StartCoroutine("upalikrajekran");
		}else if(arg.Contains("ZombiDuploJ"))
		{
			pustiZvuk.PustiZvuk(3);
		}else if(arg=="ZombiObican5" || arg=="ZombiCikCak16" || arg=="ZombiObican59" || arg=="ZombiObican70" ||  arg=="ZombiObican36" ||  arg=="ZombiObican31" ||  arg=="ZombiCikCak44" ||  arg=="ZombiObican65"||  arg=="ZombiObican80" ||  arg=="ZombiObican72")
		{
			pustiZvuk.ZaustaviLoop(6);
			pustiZvuk.PustiZvuk(6);
		}else{
			pustiZvuk.PustiZvuk(0);
		}

		//Dodavanje novcica nakon 0.5 sekunde
		if(arg=="ZombiObican5" || arg=="ZombiCikCak16" || arg=="ZombiObican59" || arg=="ZombiObican70" ||  arg=="ZombiObican36")
		{
			StartCoroutine(DodajNovcice(1));
		}else if(arg=="ZombiObican31" || arg=="ZombiCikCak44" || arg=="ZombiObican65")
		{
			StartCoroutine(DodajNovcice(2));
		}else if(arg=="ZombiObican80" || arg=="ZombiObican72")
		{
			StartCoroutine(DodajNovcice(3));
		}

		//Misije update ubistava
		if(MisijeGlavnaKontrola.kontrolaMisija!=null)
		{	
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(66,1,66);
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(70,1,70);
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(91,1,91);
		}
	}

	IEnumerator DodajNovcice(int arg)
	{
		// The delay lets the coin label change after the kill sound rather than with it.
		yield return new WaitForSeconds(0.5f);
		brojNovcica += arg;
		brojCoinaTXT.text = brojNovcica.ToString();
	}

	public void PodesiBrojPromasaja()
	{
		brojaPromasaja++;
		// Misses past the fifth change nothing: no animation, no sound.
		if(brojaPromasaja <= 5)
		{			
			// Replays the heart animation on hearts 0 to misses-1, so earlier hearts animate
			// again.
			for(int i=0;i<brojaPromasaja;i++)
			{
				srca[i].GetComponent<Animation>().Play ("srca");
				StartCoroutine("UgasiPosleAnimacije",brojaPromasaja);
			}
            pustiZvuk.PustiZvuk(1);
		}
	}


	IEnumerator UgasiPosleAnimacije(int arg)
	{
		// After 0.35 s it hides the first arg hearts. After another 0.5 s it ends the round if
		// five misses were reached; on the fifth miss hearts 0 to 4 are hidden and then UpaliKraj
		// runs.
		yield return new WaitForSeconds(0.35f);
		for(int i=0;i<arg;i++)
		{
			srca[i].SetActive(false);	
		}
		
		yield return new WaitForSeconds(0.5f);
		if(brojaPromasaja>=5)
		{
			UpaliKraj();
		}
	}	
	
	IEnumerator upalikrajekran()
	{
		// Set before the wait so no more zombie touches are handled during the 0.6 s delay.
		KrajIgre = true;
        pustiZvuk.PustiZvuk(2);
		yield return new WaitForSeconds(0.60f);		
		UpaliKraj();
	}
	/// <summary>
	/// Re-arms UpaliKraj, marks the double-coin reward and finishes the round directly.
	/// </summary>
	public void OdgledaoVideoSmash()
	{
		jednomUpaliKrajIgre=true;
		KrajIgrice.odgledaoVideoZaDoubleCoins = true;
		PoginuoSigurnoSmash();
	}
	
	public void UpaliKraj()
	{
		//Da zasta ne bude dva puta ovaj ekran+ kad opet dodje do greske
		if(jednomUpaliKrajIgre)
		{
			if(GameObject.Find("Komunikacija")!=null)
				GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","minigames");			
			
			jednomUpaliKrajIgre=false;

			Debug.Log ("Upali Kraj Ekran "+jednomUpaliKrajIgre);

			// The revive offer needs video ads available, no "KupioIgru" key and at least one
			// coin; otherwise the round ends here.
			if(Komunikacija.imaVideoReklame && !PlayerPrefs.HasKey("KupioIgru") && brojNovcica>0)
			{
				blokirajKliknaSek = true;				
				StartCoroutine("OdblokirajKlik");				
				// Hiding the zombies freezes play behind the revive screen.
				holderZombija.gameObject.SetActive(false);
				// Hands the coin count to ReviveDialog, which the revive screen doubles for
				// display.
				ReviveDialog.brojOsvojenihnovcica = brojNovcica;
				revievEkran.SetActive(true);
			}else if(!upalioKraj)
			{
				revievEkran.SetActive(false);				
				blokirajKliknaSek = true;				
				StartCoroutine("OdblokirajKlik");
				upalioKraj = true;
				
				KrajIgre = true;
				holderZombija.gameObject.SetActive(false);		
				
				int noviHighscore = PlayerPrefs.GetInt("Score");
				// The stored score only ever rises: it is overwritten only when this round's kills
				// exceed it.
				if(brojaUbistva > noviHighscore)
				{
					PlayerPrefs.SetInt("Score",brojaUbistva);
				}
				
				BrojSakupljenihNovcicaTXT.text = brojNovcica.ToString();
				int brojKoinazaIgru = PlayerPrefs.GetInt ("brojKoina");
				// Adds this round's coins to the running total; 120 stored plus 5 earned saves
				// 125.
				int novBrojKoina = brojKoinazaIgru + brojNovcica;
				PlayerPrefs.SetInt("brojKoina",novBrojKoina);
				// Read back so the label shows the best score, including this round if it set a
				// new one.
				int vrednostScorea = PlayerPrefs.GetInt("Score");
				vrednostScoreTXT.text= vrednostScorea.ToString();
				trenutnavrednostScoreTXT.text =brojaUbistva.ToString();
				
				krajEkran.SetActive(true);
				aktivanKrajEkran=true;
				
				pustiZvuk.PustiZvuk(4);

				EnergyController.brojacPartijaMiniGames++;
				if(GameObject.Find("Komunikacija")!=null)
					GameObject.Find("Komunikacija").SendMessage("ScoreZaSmash",vrednostScorea);
				
				EnergyController.odigraoMiniIgricu = true;				
				if(GameObject.Find("Komunikacija")!=null)
					GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","KrajMiniIgre_"+SceneManager.GetActiveScene().name.ToString());
				
				KrajIgrice.BrojSmrti++;
				// On every second death, unless the double-coin video was watched, an ad is
				// queued.
				if(KrajIgrice.BrojSmrti % 2 == 0 && !KrajIgrice.odgledaoVideoZaDoubleCoins){
					StartCoroutine("PustiReklame");
				}

				//Misije update novcica
				MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(4,brojNovcica,4);
				MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(53,brojNovcica,53);
			}
		}
	}
	/// <summary>
	/// Same end-of-round steps as the second branch of UpaliKraj, but with no revive check and no
	/// ad step. The revive screen's No button and OdgledaoVideoSmash call it.
	/// </summary>
	public void PoginuoSigurnoSmash()
	{
		//Da zasta ne bude dva puta ovaj ekran+ kad opet dodje do greske
		if(!upalioKraj)
		{
			revievEkran.SetActive(false);				
			blokirajKliknaSek = true;				
			StartCoroutine("OdblokirajKlik");
			upalioKraj = true;
			
			KrajIgre = true;
			holderZombija.gameObject.SetActive(false);		
			
			int noviHighscore = PlayerPrefs.GetInt("Score");
			if(brojaUbistva > noviHighscore)
			{
				PlayerPrefs.SetInt("Score",brojaUbistva);
			}
			
			BrojSakupljenihNovcicaTXT.text = brojNovcica.ToString();
			int brojKoinazaIgru = PlayerPrefs.GetInt ("brojKoina");
			int novBrojKoina = brojKoinazaIgru + brojNovcica;
			PlayerPrefs.SetInt("brojKoina",novBrojKoina);
			int vrednostScorea = PlayerPrefs.GetInt("Score");
			vrednostScoreTXT.text= vrednostScorea.ToString();
			trenutnavrednostScoreTXT.text =brojaUbistva.ToString();
			
			krajEkran.SetActive(true);
			aktivanKrajEkran=true;
			
			pustiZvuk.PustiZvuk(4);

			EnergyController.brojacPartijaMiniGames++;
			if(GameObject.Find("Komunikacija")!=null)
				GameObject.Find("Komunikacija").SendMessage("ScoreZaSmash",vrednostScorea);

			EnergyController.odigraoMiniIgricu = true;				
			if(GameObject.Find("Komunikacija")!=null)
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","KrajMiniIgre_"+SceneManager.GetActiveScene().name.ToString());
			
			KrajIgrice.BrojSmrti++;

			//Misije update novcica
			if(MisijeGlavnaKontrola.kontrolaMisija!=null)
			{
				MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(4,brojNovcica,4);
				MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(53,brojNovcica,53);
			 }
		}
	}


	


	
	IEnumerator PustiReklame(){
		// A short wait before the ad message, so the end screen is active first.
		yield return new WaitForSeconds(0.01f);
		if(GameObject.Find("Komunikacija")!=null)
			GameObject.Find("Komunikacija").SendMessage("Reklame","KrajMiniIgrice"+SceneManager.GetActiveScene().name.ToString());
	}
	
	IEnumerator OdblokirajKlik()
	{
		// Starts in each end path and ends the click block after one real-time second of scaled
		// time.
		yield return new WaitForSeconds(1);
		blokirajKliknaSek = false;
	}

	void UpaliPauzu()
	{
		upaljenaPauza = true;
		pauzaEkran.SetActive(true);
		pustiZvuk.PauzirajPozadinskuMuziku();
		// The spawner sits on the parent of holderZombija; pausing stops new zombies and
		// UgasiPauzu resumes them.
		holderZombija.parent.gameObject.GetComponent<PustajZombije>().OtkaziPushtanje();
		pauziranoJe= true;
	}

	void UgasiPauzu()
	{
		pauziranoJe =false;
		pustiZvuk.PustiPozadinskuMuziku();
		upaljenaPauza=false;
		pauzaEkran.SetActive(false);
		holderZombija.parent.gameObject.GetComponent<PustajZombije>().NastaviSaPustanjem();
	}
	void UpaliGamePlay()
	{
		pocetniEkran.SetActive(false);
		aktivanPocetniEkran = false;
		gameplayEkran.SetActive(true);
	}
	void Restartuj()
	{
		aktivanKrajEkran=false;
		restartujem = true;
		// Reloads the current scene; only static fields, such as restartujem, carry over.
		SceneManager.LoadScene( SceneManager.GetActiveScene().buildIndex );
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Escape order: from the start screen it starts play; during play it toggles pause; on
			// the start or end screen it stops sound and shows the loader.
			if(pocetniEkran.activeInHierarchy)
			{
				pocetniEkran.SetActive(false);
				UpaliGamePlay();				
			}else if(!aktivanPocetniEkran && !aktivanKrajEkran && !revievEkran.activeInHierarchy)
			{
				if(!upaljenaPauza)
				{
					UpaliPauzu();
					
				}else if(upaljenaPauza){
					UgasiPauzu();
				}	
			}else if(aktivanPocetniEkran)
			{
				pustiZvuk.ZaustaviZvuk();
				Loader.SetActive(true);
			}else if(aktivanKrajEkran)
			{
				pustiZvuk.ZaustaviZvuk();
				Loader.SetActive(true);
			}
		}

		// Touches count only during active, unpaused play; each new touch is raycast separately.
		if(Input.touchCount>0 && !KrajIgre && !upaljenaPauza)
		{
			for(int i=0;i<Input.touchCount;i++)
				if(Input.touches[i].phase == TouchPhase.Began)
			{
				string rezT = RaycastFunct(Input.GetTouch(i).position);

				string pom2 = rezT;

				if(rezT.Contains("Zombi"))
				{
					
					// Drops the first 11 characters and parses the rest, so "ZombiObican5" gives 5
					// and "ZombiCikCak16" gives 16.
					rezT = rezT.Substring(11);
					int pom = int.Parse(rezT);
					// The parsed number is used as a child index of holderZombija, so the name
					// suffix must match the zombie's position.
					holderZombija.GetChild(pom).GetComponent<kretanjeZombija>().KlikNaZombija(pom2);
					PodesiBrojUbisva(pom2);
				}
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{			
			// Stores the pressed object's name and starts its press animation.
			rez = RaycastFunct(Input.mousePosition);
			AnimacijaDugmeta(rez,0);						
		}else if(Input.GetMouseButtonUp(0))
		{
			if(rez!=string.Empty)
			{
				string rez2 = RaycastFunct(Input.mousePosition);
				
				// A button fires only when press and release land on the same object name.
				if(rez == rez2)
				{
					if(rez2=="RestartDugme")
					{
						if(!blokirajKliknaSek)
						{
							pustiZvuk.PustiZvuk(7);
							Restartuj();
						}
					}else if (rez2=="StartDugme")
					{
						pustiZvuk.PustiZvuk(7);
						UpaliGamePlay();
					}else if (rez2=="ResumeDugme"){
						pustiZvuk.PustiZvuk(7);
						UgasiPauzu();
					}
					else if (rez2=="ResumeDugme1"){
						pustiZvuk.PustiZvuk(7);
						UgasiPauzu();
					}
					else if (rez2=="QuitDugme")
					{
						if(!blokirajKliknaSek)
						{
							pustiZvuk.PustiZvuk(7);
							Time.timeScale = 1;
							pustiZvuk.ZaustaviZvuk();
							Loader.SetActive(true);
						}
					}
					else if (rez2=="PauzaDugme"){
						pustiZvuk.PustiZvuk(7);
						UpaliPauzu();
					}else if (rez2=="LeaderboardDugme")
					{
						if(!blokirajKliknaSek)
						{
							pustiZvuk.PustiZvuk(7);
							if(GameObject.Find("GooglePlay")!=null)
								GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().ShowLeaderBoard(KojaIgrica);
						}
					}else if(rez2=="DoubleCoinsDugme")
					{
						pustiZvuk.PustiZvuk(7);
						if(GameObject.Find("Komunikacija")!=null)
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("DoubleCoins");
					}else if(rez2=="SoundOnOffDugme")
					{
						if(MiniGamesSoundButton.soundButtonInstance != null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>() != null)
						{
							MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
						}
						pustiZvuk.PustiZvuk(7);
					}
				}
			}
			// Every release clears the press animation of the last pressed object, whether or not
			// a button fired.
			AnimacijaDugmeta(rez,1);
		}		
	}
	
	/// <summary>
	/// On press it remembers arg in pom and sets "dugmePritisnuto" to true. On release it clears
	/// the flag on the remembered object, ignoring arg.
	/// </summary>
	private void AnimacijaDugmeta(string arg,int on)
	{
		if(on==0)
		{
			pom = arg;
			if(GameObject.Find (pom)!=null && GameObject.Find (pom).GetComponent<Animator>()!=null)
				GameObject.Find (pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		}else{
			if(GameObject.Find (pom)!=null && GameObject.Find (pom).GetComponent<Animator>()!=null)
				GameObject.Find (pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}
	}

	void OnApplicationPause(bool pause)
	
	{
		// While the app is in the background, play is paused only when it was running. On return,
		// the background music is paused again if the pause screen is still up.
		if(prviPut) return;
		if (pause)
		{
			if(!aktivanPocetniEkran && !aktivanKrajEkran && !revievEkran.activeInHierarchy)
			{
				
				UpaliPauzu();
			}
		}
		else
		{
			if(upaljenaPauza)
				pustiZvuk.PauzirajPozadinskuMuziku();
		}
	}
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		// Uses the main camera with a 30-unit limit and returns the hit object's name, or an empty
		// string on a miss.
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward *4.71f);
		if (Physics.Raycast(ray,out hit, 30))  
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
