/*
 * Shows a purchase dialog that displays a live copy of the main model. Each enable clones the
 * object of MainModelController.mainModelController under mainModelInstanceParrent, picks one of
 * two animator controllers from SceneMainController.ucitanVeci, and moves the whole copy onto the
 * HudKamera layer; each disable destroys it. Prices are read from PlayerPrefs at once and again
 * 0.2 s later, while a repeating invoke switches efekat off and on. A tap counts only when the
 * raycasts on press and on release hit the same object name, and the release then either opens a
 * screen or asks Komunikacija for an in-app purchase.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class SpecialOfferDijalog : MonoBehaviour {
	public GameObject mainModelInstanceParrent;
	private GameObject mainModelInstance;

	public TextMesh cenaTrenutna;
	public TextMesh cenaSaPopustom;

	private Komunikacija kom;

	public GameObject BuyDugme;
	public GameObject efekat;
	/// <summary>
	/// Tick counter for MenjajStajlinege: it starts at 0 and climbs to 6, then the last branch
	/// resets it and the increment makes it 1, so later cycles run from 1 to 6.
	/// </summary>
	private int brojac;

	/// <summary>
	/// Name hit on mouse-down, compared with the name hit on release to decide whether a click
	/// happened.
	/// </summary>
	private string rez2dKamera = string.Empty;
	private string cenaSpec1 = "$4.99";
	private string cenaSpec2 = "$7.99";
	private string imePromenljiveAnimatora = "BrojAnimacije";
	/// <summary>
	/// Name remembered by AnimacijaDugmeta on press, so the release animation targets the same
	/// object even if the pointer has moved.
	/// </summary>
	private string pom = string.Empty;

	/// <summary>
	/// A Unity layer belongs to one GameObject only, so the method walks the hierarchy depth-first
	/// and sets every descendant; a null obj returns with nothing changed.
	/// </summary>
	private void SetLayerRecursively(GameObject obj, int newLayer) {
		if (null == obj) {
			return;
		}
		
		obj.layer = newLayer;
		
		foreach (Transform child in obj.transform) {
			if (null == child) {
				continue;
			}
			SetLayerRecursively(child.gameObject, newLayer);
		}
	}

	private void OnEnable() {
		// Removes any leftover copy so that enabling again never stacks two models.
		if (mainModelInstance != null) {
			Destroy(mainModelInstance);
		}
		
		Resources.UnloadUnusedAssets ();
		// The clone is separate from the source object, so the controller swap and layer change
		// below affect only the copy.
		mainModelInstance = (GameObject)Instantiate(MainModelController.mainModelController.gameObject);
		Animator animator = mainModelInstance.GetComponent<Animator> ();
		
		if (animator != null) {
			if(SceneMainController.ucitanVeci) animator.runtimeAnimatorController =  (RuntimeAnimatorController)Resources.Load("TestPrefabs/AvatarBuyFullGameKuceveliko", typeof(RuntimeAnimatorController));
			else animator.runtimeAnimatorController =  (RuntimeAnimatorController)Resources.Load("TestPrefabs/AvatarBuyFullGameKuceMalo", typeof(RuntimeAnimatorController));
		}
		
		// The parent is set first so the local position and scale below are measured in
		// mainModelInstanceParrent's space.
		mainModelInstance.transform.parent = mainModelInstanceParrent.transform;
		mainModelInstance.transform.localPosition = new Vector3(0f,0.6f, -6.38f);
		mainModelInstance.transform.localScale = new Vector3(13.65f, 13.65f, 13.65f);
		
		SetLayerRecursively(mainModelInstance, LayerMask.NameToLayer("HudKamera"));

		// Starts hidden; the first MenjajStajlinege tick, 0.5 s later, turns it on.
		efekat.SetActive(false);

		// If the object isn't found, kom keeps its previous value (null the first time), and the
		// click handler checks for null before using it.
		if (GameObject.Find ("Komunikacija") != null) {
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}

		// Runs after 0.5 s and then every 1.5 s, until OnDisable cancels it by the same
		// method-name string.
		InvokeRepeating ("MenjajStajlinege", 0.5f, 1.5f);
		StartCoroutine ("PostaviCene");

		// Uses "$5.99" and "$3.99" when the keys are absent. PostaviCene reads them again after
		// 0.2 s, so values written shortly after enable still appear.
		cenaTrenutna.text = PlayerPrefs.GetString("CenaFullGame", "$5.99");
		cenaSaPopustom.text = PlayerPrefs.GetString("CenaSpecialGame", "$3.99");
		if (BuyDugme.GetComponent<Animator>() != null) {
			BuyDugme.GetComponent<Animator>().SetBool ("treperiDugme", true);
		}

		// OnDisable stops the loop by the same id 26, so the two calls must change together.
		SoundController.soundController.PustiLoop (26);
	}

	/// <summary>
	/// Waits 0.2 s of scaled game time, then rereads both prices.
	/// </summary>
	private IEnumerator PostaviCene() {
		yield return new WaitForSeconds(0.2f);
		cenaTrenutna.text = PlayerPrefs.GetString("CenaFullGame", "$5.99");
		cenaSaPopustom.text = PlayerPrefs.GetString("CenaSpecialGame", "$3.99");
	}

	/// <summary>
	/// Every tick hides efekat, runs the branch chosen by brojac, and then shows efekat again.
	/// </summary>
	private void MenjajStajlinege() {	
		efekat.SetActive(false);

		if (brojac < 2) {
			UgasiSveOutFitove ();
		} else if (brojac < 4) {
			UgasiSveOutFitove ();
		} else if (brojac < 6) {
			UgasiSveOutFitove ();
		} else {
			UgasiSveOutFitove ();
			brojac = 0;		
		}

		brojac++;
		efekat.SetActive (true);
	}
	
	private void UgasiSveOutFitove() {
	}

	private void OnDisable() {
		if (mainModelInstance != null) {
			Destroy(mainModelInstance);
			Resources.UnloadUnusedAssets ();
		}
		
		// Cancelling here means the next OnEnable doesn't add a second repeating schedule beside
		// the first.
		CancelInvoke ("MenjajStajlinege");
		SoundController.soundController.ZaustaviJedanZvuk (26);

		efekat.SetActive (false);
	}

	private void Update() {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			ScreenFlowController.screenFlowController.UpaliPrethodnuSobu ();
		}
		
		if (Input.GetMouseButtonDown(0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0)) {
			string op = RaycastFunct2DCamera(Input.mousePosition);
			// If nothing is hit, both casts return an empty string. They then match, and the empty
			// name is passed on, but it matches no button, so nothing happens.
			if (rez2dKamera == op) {
				KlikNa2DObjekat(op);
			}
			
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta){
    	// The three static flags are checked in order, and only the first one that is set is
    	// cleared and its screen opened; when none is set, the previous room is shown.
    	if (imeObjekta == "xDugmeBuyFullGame") {
			SoundController.soundController.PustiZvuk (0);
			if(ShopZaCoinsEkran.buyFullGameIzShopa) {
				ShopZaCoinsEkran.buyFullGameIzShopa = false;
				ScreenFlowController.screenFlowController.UpaliShopZaCoins();
			}else if(DecorDnevnaSoba.buyFullGameIzDecorDnevne) {
				DecorDnevnaSoba.buyFullGameIzDecorDnevne = false;
				ScreenFlowController.screenFlowController.UpaliDecorSobuDnevnu();
			}else if(DressUpSoba.buyFullGameIzDressUp){
				DressUpSoba.buyFullGameIzDressUp = false;
				ScreenFlowController.screenFlowController.UpaliDressUpSobu();
			}else{
				ScreenFlowController.screenFlowController.UpaliPrethodnuSobu ();
			}
		} else if (imeObjekta == "BuySpecialDugme") {
			SoundController.soundController.PustiZvuk (0);
			// Komunikacija.prikaziSpecial chooses the product id; when kom is null, no purchase is
			// requested.
			if(Komunikacija.prikaziSpecial){
				if(kom!=null) kom.InAppKupovina ("InAppSpecialOffer");
			}else{
				if(kom!=null) kom.InAppKupovina ("InAppFullGame");
			}
		}
	}

	private void AnimacijaDugmeta(string arg, int on) {				
		Debug.Log("AnimacijaDugmeta " + arg + " je: " + on);
		// An on value of 0 is a press and any other value is a release; the release uses pom from
		// the press. For BuySpecialDugme, blinking is off while the button is held and turned back
		// on at release.
		if (on == 0) {
			pom = arg;

			//gasenje svetlosnog efekta kome treperi
			if(pom == "BuySpecialDugme" && GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
				GameObject.Find (pom).GetComponent<Animator>().SetBool("treperiDugme", false);
			}			
			if (GameObject.Find (pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
				GameObject.Find (pom).GetComponent<Animator>().SetBool ("dugmePritisnuto", true);
			}		
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
				GameObject.Find (pom).GetComponent<Animator>().SetBool ("dugmePritisnuto", false);
			}	

			//paljenje svetlosnog efekta kome treperi
			if(pom == "BuySpecialDugme" && GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
				GameObject.Find (pom).GetComponent<Animator>().SetBool("treperiDugme", true);
			}
		}
	}

	private string RaycastFunct2DCamera(Vector3 tach) {
		RaycastHit hit;
		// Returns the name of the first collider hit within 30 units, or an empty string; objects
		// that share a name can't be told apart.
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30.0f)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}
