/*
 * Runs the end screen of a mini game. Start stops the background sound, marks the energy counters
 * and logs the finish. It then counts deaths in a static counter and, on every second death
 * without a double-coins reward, asks for an ad 0.8 s later. When the reward flag is set, it plays
 * the coin-doubling count-up, and then it clears the flag. Update handles the Back key, and it
 * handles buttons hit by a raycast, which act only when the press and the release land on the same
 * object.
 */
using UnityEngine;
using System.Collections;

public class KrajIgrice : MonoBehaviour {
	
		public AudioSource KlikZvuk;
	
		public AudioSource pozadinskiZvuk;
		string rez;
		public int KojaIgrica;
		/// <summary>
		/// Static, so it keeps counting across scene reloads. It starts at 1: the first end screen
		/// raises it to 2, which is even, so an ad is requested. The second end screen raises it to
		/// 3, so no ad is requested.
		/// </summary>
		public static int BrojSmrti=1;
		string pom = string.Empty;
	
		public string reklameParametar;
		
		public GameObject loader;
		public GameObject animacija;
		public TextMesh brojKoina;	
		
		public static bool odgledaoVideoZaDoubleCoins;
	
		void OnEnable()
		{	
			
			Camera.main.GetComponent<FrostAnimation> ().PrikaziFrost ();
			
		}
	
		void OnDisable()
		{
			
				
			
		}
	
		// Use this for initialization
		void Start () 
		{
			
			if (pozadinskiZvuk != null) {
					
					pozadinskiZvuk.Stop ();
					
				}
		
				



			EnergyController.odigraoMiniIgricu = true;
			EnergyController.brojacPartijaMiniGames++;
		
			if (GameObject.Find ("Komunikacija") != null) {

					GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "KrajMiniIgre" + Application.loadedLevelName.ToString ());

			}
			
			
			BrojSmrti++;
			
			// An ad is never requested on a screen that is showing the doubled-coins animation.
			if (BrojSmrti%2 == 0 && !odgledaoVideoZaDoubleCoins )
			{
				StartCoroutine("PustiReklame");
			}
		
			if(odgledaoVideoZaDoubleCoins )
			{
				animacija.SetActive(true);
				StartCoroutine("UpaliAnimaciju");
			}
			else
			{
				animacija.SetActive(false);
			}
		
			// Cleared here so a later end screen does not repeat the reward.
			odgledaoVideoZaDoubleCoins = false;
		
		}
	
	 /// <summary>
	 /// After 0.5 s, reads the coin count shown on the screen and adds it to the balance a second
	 /// time. It then counts the text up from n to 2n over about one second. For example, with n =
	 /// 20 it waits 0.05 s per step and shows 21 through 40. With n = 0 the loop does not run. If
	 /// the text is not an integer, int.Parse throws and the coroutine stops before any coins are
	 /// added.
	 /// </summary>
	 IEnumerator UpaliAnimaciju()	
		{
			yield return (new WaitForSeconds(0.5f));
		
				int pomocni = 0;
		
				string pom = brojKoina.text.ToString();
		
				int pom2 = int.Parse(pom);
		
				CoinsDiamondsController.IzmeniStanjeCoina(pom2);
		
				float cekanje;
		
				if(pom2>1)
				{
					cekanje = 1f/pom2;
				}
				else
				{
					cekanje = 0.2f;
				}
		
			
			pomocni= pom2;
		
				for(int i = 0 ; i < pom2; i++)
				{
					
					yield return (new WaitForSeconds(cekanje));
						
						pomocni++;
				
						brojKoina.text = pomocni.ToString();
					
				}
		
		
			yield return null;
			
		}
	
	
		IEnumerator PustiReklame()	
		{	
			
			yield return (new WaitForSeconds (0.8f));
			
		
		
			if (GameObject.Find ("Komunikacija") != null) {
				
				GameObject.Find ("Komunikacija").SendMessage ("Reklame", "KrajMiniIgrice" + Application.loadedLevelName.ToString ());
				
			}
			
		
			
		}
	
		
		
		
		void Update () 
		{
		
			// While Chartboost is flagged, Back only asks Komunikacija to dismiss it; otherwise
			// Back shows the loader.
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				
				if(!Komunikacija.Chartboost)
				{
				
					loader.SetActive(true);
				
				}
				else
				{
					

					if(GameObject.Find ("Komunikacija")!=null)
					{
						GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
						
					}
					
				
				}
				
			}
			
			// The press stores the name of the object hit, and the release compares against it, so
			// dragging off a button cancels the click.
			if (Input.GetMouseButtonDown (0)) {

				rez = RaycastFunct (Input.mousePosition);

				if (rez != string.Empty) 
				{
					AnimacijaDugmeta(rez,0);
				}
		
		
			} else if (Input.GetMouseButtonUp (0)) {

				if(rez!=string.Empty){

				string mc = RaycastFunct (Input.mousePosition);

				if (rez == mc) 
				{

						
						if (mc == "LeaderboardDugme") {
							
							KlikZvuk.Play();
					
							if(GameObject.Find("GooglePlay") != null)
							{
					
									GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().ShowLeaderBoard(KojaIgrica);		
					
							}
							
						} else if (mc == "RestartDugme") {

							KlikZvuk.Play();
						
						 	// Reloads the current scene to restart the mini game.
						 	Application.LoadLevel(Application.loadedLevel);
							
						} else if (mc == "QuitDugme") {	
							KlikZvuk.Play();
							
								loader.SetActive(true);   
					
						
						} else if (mc =="DoubleCoinsDugme" )
						{
							KlikZvuk.Play();
							
							if(GameObject.Find("Komunikacija")!=null)
							{
						
								GameObject.Find("Komunikacija").SendMessage("InAppKupovina","DoubleCoins");
						
							}
						}
					
				
					}
				

				}
					
					
				
				// Releases the pressed animation whether or not the click counted.
				AnimacijaDugmeta(rez, 1);
				
				}
			}

		void OnApplicationPause(bool paused)
		{
		
		}
	
	
		void AnimacijaDugmeta(string arg, int on)
		{
			
			
			if (on == 0) {
			
				// pom remembers the pressed name, so the release resets the same button even if
				// the pointer has moved.
				pom = arg;
				
				if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
					
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
					
				}
				
			} else {
				
				if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
					
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
					
				}
				
				
				
			} 
			
		}
	
		/// <summary>
		/// Casts a ray from the main camera through the pointer and returns the name of the first
		/// collider's transform within 30 units. It returns an empty string when nothing is hit.
		/// </summary>
		string RaycastFunct(Vector3 tach)
		{
			
			RaycastHit objekat;
			Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);
			
			if (Physics.Raycast (ray, out objekat, 30f)) {
				
				
				return objekat.transform.name;
				
				
			}
			
			
			return string.Empty;
			
			
		}
	
	
	
	}
