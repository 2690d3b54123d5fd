/*
 * Moves one enemy along its local y axis each physics step and reacts to walls, the bottom blocker
 * and taps. OnEnable takes a speed bonus from the PustajZombije round flags and a starting speed
 * for the type. FixedUpdate applies the per-type behaviour, turning through the one-step
 * promeniSmer flags into ±40° tilts, and moves only while glavnaKontrola is not paused.
 * KlikNaZombija, called from outside, decides how a tap affects the enemy and spawns the matching
 * splat or star. Disabling resets it to its start pose for reuse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class kretanjeZombija : MonoBehaviour {

	//Nindza flks
	public GameObject fleka1;
	public GameObject fleka2;
	public GameObject fleka3;
	public GameObject fleka4;
	public GameObject fleka5;

	//Zvezdice
	public GameObject Zvezdice;

    /// <summary>
    /// One-step turn requests: they are set by wall hits or band crossings, then consumed and
    /// cleared by FixedUpdate when it applies the matching tilt.
    /// </summary>
    private bool promeniSmerLevo;
    private bool promeniSmerDesno;
	public bool cikCakLeviodZida;
	public bool cikCakDesniodZida;
	public bool UbrazavaOdPola;
	public bool MenjajuPravac;
	public bool DuploJaci;
	public bool Propusti;
	public bool ObicniBrzi;
    public bool Novcic;

    private float ugao;

	public float brzinaZombija;
	private float ubrzanje;

	//Zbog duple flekice
	private int brojacDuploJaci;
	private bool flekaDuploJaci;
	/// <summary>
	/// Let each MenjajuPravac band fire its turn once per life; OnEnable re-arms them.
	/// </summary>
	private bool jednomSkren1 = true;
	private bool jednomSkren2 = true;
	private bool jednomSkren3 = true;
	/// <summary>
	/// Never reset in this class, so an instance spawns fleka3 at most once in its lifetime, even
	/// across reuse.
	/// </summary>
	private bool flekaPropusti = true;
	
	void OnEnable(){
        jednomSkren1 = true;
        jednomSkren2 = true;
        jednomSkren3 = true;

		//U trecem krugu pali ovde.
		if(PustajZombije.drugiKrug == true){
			ubrzanje = 1.25f;
		}else if(PustajZombije.treciKrug == true){
			ubrzanje = 1.50f;
		}else{
			ubrzanje = 0;
		}

        // Type flags are checked in this order, so when several are set only the first takes
        // effect here.
        if (cikCakLeviodZida)
        {
            SkreniLevo();
			
        }else if(cikCakDesniodZida){                  
            SkreniDesno();          
        }else if(DuploJaci){
			brojacDuploJaci = 0;
			brzinaZombija = -2.0f - ubrzanje;
		}else if(ObicniBrzi){
			brzinaZombija = -2.0f - ubrzanje;
		}else if(MenjajuPravac){
			brzinaZombija = -3.5f - ubrzanje;
		}
	}

	void OnDisable(){
		PodesiNaPocetnoMesto ();
	}

    void SkreniLevo() {
        promeniSmerLevo = true;
    }

    void SkreniDesno(){
        promeniSmerDesno = true;
    }

    /// <summary>
    /// The zig-zag and Propusti types rewrite their speed every step, which overrides speeds set
    /// elsewhere. UbrazavaOdPola keeps its current speed until world y drops below 0.
    /// </summary>
    void FixedUpdate () {
		//CikCak levo
		if(cikCakLeviodZida){
			brzinaZombija = -3.0f - ubrzanje;
			if (promeniSmerLevo) {
            promeniSmerLevo = false;
            ugao = 40f;
            transform.eulerAngles = new Vector3(0f,0f,ugao);
			}else if(promeniSmerDesno){
				promeniSmerDesno = false;
				ugao = -40f;
            	transform.eulerAngles = new Vector3(0f,0f,ugao);
			} 
		//CikCak desno
		}else if(cikCakDesniodZida){
			brzinaZombija = -3.5f - ubrzanje;
			if (promeniSmerLevo) {
            promeniSmerLevo = false;
            ugao = 40f;
            transform.eulerAngles = new Vector3(0f,0f,ugao);
			}else if(promeniSmerDesno){
				promeniSmerDesno = false;
				ugao = -40f;
            	transform.eulerAngles = new Vector3(0f,0f,ugao);
			}
		//Ubrzava od pola ekrana
		}else if(UbrazavaOdPola){
			if(transform.position.y < 0.0f){
				brzinaZombija = -4 - ubrzanje;
			}
		//Pomera se lagano
		}else if(Propusti){
			brzinaZombija = -2 - ubrzanje;
			//Menja pravac na 3 mesta, ide mali
		}else if(MenjajuPravac){
			// World y bands are checked as 4.65 to 2, then 2 to -2, then below -2, giving
			// alternating left, right, left turns with speeds -3.5, -5 and -3.5, each minus the
			// bonus.
			if(transform.position.y < 4.65f && transform.position.y > 2.0f){
				if(jednomSkren1){
					jednomSkren1 = false;
					brzinaZombija = -3.5f  - ubrzanje;
					SkreniLevo();	
				}
			}
			if(transform.position.y < 2.0f && transform.position.y > -2.0f){
				if(jednomSkren2){
					jednomSkren2 = false;
					brzinaZombija = -5 - ubrzanje;
					SkreniDesno();
				}
			}
			if(transform.position.y < -2.0f){
				if(jednomSkren3){
					jednomSkren3 = false;
					brzinaZombija = -3.5f - ubrzanje;
					SkreniLevo();
				}
			}
			
			if (promeniSmerLevo) {
            	promeniSmerLevo = false;
            	ugao = 40f;
            	transform.eulerAngles = new Vector3(0f,0f,ugao);
			}else if(promeniSmerDesno){
				promeniSmerDesno = false;
				ugao = -40f;
            	transform.eulerAngles = new Vector3(0f,0f,ugao);
			}
		}

		if(!glavnaKontrola.upaljenaPauza){
			// A tilted transform bends this local-axis move into a diagonal, which is how the ±40°
			// turns change the path.
			transform.Translate(0,-brzinaZombija * Time.deltaTime,0);
		}
    }

    void OnTriggerEnter(Collider col)
    {      
        // Hitting the left wall tilts right and hitting the right wall tilts left, producing the
        // zig-zag.
        if (col.gameObject.name == "LevoKolajder")
        {
           SkreniDesno();
        }
        else if (col.gameObject.name == "DesnoKolajder")
        {
            SkreniLevo();
        }else if(col.gameObject.name == "BlokadaDole"){
           
			// Reaching the bottom counts a miss and vibrates, except for Propusti and Novcic
			// enemies; all types are then deactivated.
			if(!Propusti && !Novcic){
				GameObject.Find ("GlavnaKontrola").SendMessage("PodesiBrojPromasaja");
				if(SystemInfo.supportsVibration){
					Handheld.Vibrate();
				}
			}

            gameObject.SetActive(false);
        }
    }

	void PodesiNaPocetnoMesto(){
		gameObject.transform.position = new Vector3 (0f,-6.0f,-5);
		gameObject.transform.rotation = Quaternion.Euler (0,0,0);
	}
	public void KlikNaZombija(string arg){

		// DuploJaci needs two taps. The first, with the counter at 0, slows it to -1 for 0.3 s and
		// allows no splat. The second allows the splat and removes it after 0.05 s.
		if(DuploJaci){
			//Ovde setuj da ne trazis tek onaj slucaj.
			if(brojacDuploJaci == 1){
				flekaDuploJaci = true;
				brojacDuploJaci = 0;
				StartCoroutine("ZakasniMalo");
			}else{		
				flekaDuploJaci = false;
				brojacDuploJaci ++;
				//Usporava zombi na 0.3 sekunde.
				brzinaZombija = -1.0f;
				StartCoroutine("PovecajBrzinu");
			}
			//Ovo je propusti
		}else if(Propusti){
			// Zeroes speed, hides the first child and vibrates, but leaves this object active.
			brzinaZombija = 0;
			gameObject.transform.GetChild(0).GetComponent<Animation>().enabled = false;
			if(gameObject.transform.GetChild(0).gameObject != null){
				gameObject.transform.GetChild(0).gameObject.SetActive(false);
			}
			if(SystemInfo.supportsVibration){
				Handheld.Vibrate();
			}

		}else{
			//Obican propustajuci
			
			StartCoroutine("ZakasniMalo");
		}
		
		//Postavlja pravu plochu.
		if(!Novcic){
			// The splat prefab is chosen by a substring of the tapped name; coins spawn Zvezdice
			// instead.
			if (arg.Contains ("ZombiObican")) {
            
			GameObject primerak = (GameObject)Instantiate (fleka1);
			primerak.transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z);
		
			}else if (arg.Contains ("ZombiCikCak")) {
				
				GameObject primerak = (GameObject)Instantiate (fleka2);
				primerak.transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z);

			}else if (arg.Contains ("ZombiPropus")) {
				if(flekaPropusti){
					flekaPropusti = false;	
					GameObject primerak = (GameObject)Instantiate (fleka3);
					primerak.transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z);
				}

			}else if (arg.Contains ("ZombiUbrzav")) {
				
				GameObject primerak = (GameObject)Instantiate (fleka4);
				primerak.transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z);

			}else if (arg.Contains ("ZombiDuploJ")) {
				if(flekaDuploJaci){
					GameObject primerak = (GameObject)Instantiate (fleka5);
					primerak.transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z);
				}
				
			}
		}else{
			//Postavlja pravu zvezdu
			GameObject zv = (GameObject)Instantiate (Zvezdice);
			zv.transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}
		
	}

	IEnumerator PovecajBrzinu(){
		yield return new WaitForSeconds(0.3f);
		// Restores to -3 minus the bonus rather than the starting speed, so -4.5 in the third
		// round.
		brzinaZombija = -3.0f - ubrzanje;
	}

	IEnumerator ZakasniMalo(){
		// The short delay lets the hit register visibly before the enemy is deactivated and sent
		// back to its start position.
		yield return new WaitForSeconds(0.05f);
		gameObject.SetActive(false);
		PodesiNaPocetnoMesto ();
	}
}
