/*
 * Drives the snake game's screen flow. Start switches the music on and then calls PokreniIgru,
 * which switches it off again, hides all screens and enables the controls and the first theme. At
 * the end of a round, UpaliKrajEkran takes the score and coins from KomunikacijaZmija's statics.
 * It adds the coins to the balance, updates the saved high score and shows the end screen. Ozivi
 * marks the double-coins reward before showing that same screen.
 */
using UnityEngine;

public class KontrolaProtokaKrozEkraneZmija : MonoBehaviour {

	public GameObject[] teme;

	public static bool upaliPocetni = true;
	public static bool prvoUlazenjeUIgru = true;
	
	public GameObject kontroleSve;

	public KontrolaEkranaZmija ekrani;
	public KontrolaDijalogaZmija dijalozi;
	public KontrolaMatriceExpert kontrolaExpert;
	public GameObject loader;     
	
	public GameObject splash;
	public GameObject Muzika;	

	public GameObject ceoHUD;

	
	public TextMesh brojOsvojenihCoina;
	public TextMesh brojOsvojenihPoena;
	public TextMesh highscorePoena;


	public void UgasiLoader()
	{
		
		
	}
	
	void Start () 
	{
		Muzika.SetActive (true);
		PokreniIgru ();
		
	}

	public void UpaliReviveEkran()
	{

		// Disables the game controls so no input reaches the snake while the revive screen is up.
		kontroleSve.SetActive (false);
		// The revive screens read the round's coins where the other mini games leave them.
		ReviveDialog.brojOsvojenihnovcica = KomunikacijaZmija.brojKoina;
		ekrani.UpaliEkran(0);

	}

	public void UpaliKrajEkran()
	{


		int pom = KomunikacijaZmija.trenutanSkor;

		int pom2 = KomunikacijaZmija.brojKoina;

		brojOsvojenihCoina.text = pom2.ToString ();

		brojOsvojenihPoena.text = pom.ToString ();

		CoinsDiamondsController.IzmeniStanjeCoina (pom2);

		// For example, with a stored 40 and a score of 55, 55 is saved and shown. With a score of
		// 30, 40 is shown and nothing is saved.
		int highscore = PlayerPrefs.GetInt ("highscoreZmija", 0);
		
		if (pom > highscore) {
			
			highscore = pom;
			
			PlayerPrefs.SetInt ("highscoreZmija", highscore);
		}

		// The high score is reported only when an object named Komunikacija exists in the scene.
		if (GameObject.Find ("Komunikacija") != null) {
			
			GameObject.Find ("Komunikacija").SendMessage ("ScoreZaSnakes", highscore);
			
		}

		highscorePoena.text = highscore.ToString ();
			
		ceoHUD.SetActive (false);
		
		ekrani.UgasiDouble2 ();
		
		ekrani.UpaliEkran (1);
		
		
	}

	public void PokreniIgru()
	{
		
		
		Muzika.SetActive (false);
		
		ekrani.UgasiSve ();
		
		kontroleSve.SetActive (true);
		
		teme[0].SetActive(true);


	}

	public void Ozivi()
	{

		// KrajIgrice and SmashKrajEkranDoubleCoins read this flag and clear it when they start, so
		// it must be set before the end screen opens.
		KrajIgrice.odgledaoVideoZaDoubleCoins = true;

		UpaliKrajEkran ();

	}

	public void UpaliPauzaDijalog()
	{

		dijalozi.PrikaziDijalog (0);


	}


}
