/*
 * Lets the player drag a ball or another ornament onto slot positions and keeps what each slot
 * holds. Pressing the 3D object named "HolderKuglaDugme" and holding it for 0.2 s starts a
 * coroutine that sets poceoKuglu. From then on Update moves kuglaHolder under the mouse and
 * previews the slot under holderLokacija that lies nearest to kuglaLokator. Releasing the button
 * commits that preview into kugleUkljucene and indexBoja through ZavrshiKuglu, and SetujStanje
 * redraws every slot from those arrays. HUD objects hit on a press get the Animator bool
 * "dugmePritisnuto", and a quick tap on the same object goes to the click handlers.
 */
using UnityEngine;
using System.Collections;

public class MoveDecorations : MonoBehaviour {

	private string rez3dKamera;
	private string rez2dKamera;

	/// <summary>
	/// Slot currently previewed during a drag, or -1 for none; ZavrshiKuglu commits nothing while
	/// it is -1, and resets it to -1 after a drop.
	/// </summary>
	private int prethodniIndexnajblizi = -1;

	private Vector3 PozicijaMisPocetna;
	private Vector3 pocetnaPozicijaKugla;

	private string pom=string.Empty;

	private bool drziPristisnuto;

	private bool poceoKuglu;
	private float vremeKlika;

	public Transform kuglaHolder;
	public Transform kuglaLokator;

	public Transform holderLokacija;
	private float[] rastojanja;
	/// <summary>
	/// Per-slot state read by SetujStanje: 0 is empty, 1 is a ball whose color index is kept in
	/// indexBoja, and 2 is the alternative ornament (child 1 of the slot).
	/// </summary>
	private int[] kugleUkljucene;
	private int[] indexBoja;

	public bool aktivnaKugla;
	public Color32[] bojeKugli;
	public int aktivnaBoja;

	public Camera MainCamera;
	public Camera HudCamera;


	// Use this for initialization
	void Start () {
		// Start sizes all three slot arrays from holderLokacija.childCount, so slots added later
		// at runtime have no entries.
		pocetnaPozicijaKugla=kuglaHolder.transform.localPosition;
		rastojanja=new float[holderLokacija.childCount];
		kugleUkljucene=new int[holderLokacija.childCount];
		indexBoja=new int[holderLokacija.childCount];
	}

	void VratiNaPocetnePozicije(){

		kuglaHolder.transform.localPosition=pocetnaPozicijaKugla;

	}

	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0)){
			VratiNaPocetnePozicije();

			// Both hit names are kept so mouse-up can compare them against its own raycasts; when
			// the HUD hit is non-empty, the 3D result is not used.
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);

			rez3dKamera=RaycastFunct3DCamera(Input.mousePosition);
			vremeKlika=Time.realtimeSinceStartup;

			drziPristisnuto=true;

			if (rez2dKamera==string.Empty) {

				Debug.Log(rez3dKamera);
				if (rez3dKamera == string.Empty) {
					// ako je klik nastao pored nas objekat idemo dalje

				} else if (rez3dKamera == "HolderKuglaDugme") {

					// The coroutine is started by name so that StopCoroutine with the same name on
					// mouse-up can cancel it; releasing before 0.2 s therefore never starts a
					// drag.
					StartCoroutine("ProveriDrzanjeKugle");

				}

			} else {
				AnimacijaDugmeta(rez2dKamera,0);
			}


		} else if(Input.GetMouseButtonUp(0)){

			string rez2d_DruguFiltracija = RaycastFunct2DCamera(Input.mousePosition);
			string rez3d_DruguFiltracija = RaycastFunct3DCamera(Input.mousePosition);





			drziPristisnuto=false;
			StopCoroutine("ProveriDrzanjeKugle");

			if (rez2dKamera==string.Empty) {
				if(poceoKuglu){
					//zadrzali smo objekat i klik se zavrsava

					poceoKuglu=false;
					// Releasing after a drag commits the preview instead of counting as a click.
					ZavrshiKuglu();


				}else 	if (rez3dKamera == rez3d_DruguFiltracija && Time.realtimeSinceStartup - vremeKlika < .15f) {
					// A tap counts only when the same 3D object is hit on press and release within
					// 0.15 s; for example, a press at 1.00 s and a release at 1.10 s qualifies.
					KlikNa3DObjekat (rez3d_DruguFiltracija);

				}

			} else {

				if (rez2dKamera == rez2d_DruguFiltracija && Time.realtimeSinceStartup - vremeKlika < .15f) {
					KlikNa2DObjekat (rez2d_DruguFiltracija);
				}
				// The release animation runs for the pressed HUD object even when the pointer has
				// moved off it.
				AnimacijaDugmeta(rez2dKamera,1);
			}
		};
		if (poceoKuglu) {
			// The mouse is projected to a world point 2.443772 units in front of MainCamera, so
			// the holder moves on a plane at that depth.
			Vector3 pozicijaMisa=MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,2.443772f));

			kuglaHolder.transform.position=pozicijaMisa;


			for(int i=0;i<holderLokacija.childCount;i++){
				Debug.DrawLine(kuglaLokator.transform.position,holderLokacija.GetChild(i).position);
				// Distances are measured from kuglaLokator, which presumably moves with the
				// holder, not from the holder's own pivot.
				rastojanja[i]=Vector3.Distance(kuglaLokator.transform.position,holderLokacija.GetChild(i).position);
			}
			int najblizi=VratiIndexNajmanjeDuzineRastojanja();

			// SetujStanje reruns only when the nearest slot changes, so materials are not
			// reassigned every frame.
			if(prethodniIndexnajblizi!=najblizi){
				prethodniIndexnajblizi=najblizi;
				SetujStanje(najblizi);
			}
		}
	}

	/// <summary>
	/// Only the nearest slot shows the preview: child 0 in aktivnaBoja for a ball, child 1
	/// otherwise. Every other slot is restored from kugleUkljucene, so moving away from a slot
	/// undoes its uncommitted preview.
	/// </summary>
	void SetujStanje(int najblizi){

		for(int i=0;i<holderLokacija.childCount;i++){

			if(i==najblizi && aktivnaKugla){

				holderLokacija.GetChild(i).GetChild(0).GetChild(0).gameObject.SetActive(true);
				holderLokacija.GetChild(i).GetChild(0).GetChild(1).gameObject.SetActive(false);
				PostaviBoju(i,aktivnaBoja);
			}else if(i==najblizi && aktivnaKugla==false ){
				holderLokacija.GetChild(i).GetChild(0).GetChild(0).gameObject.SetActive(false);
				holderLokacija.GetChild(i).GetChild(0).GetChild(1).gameObject.SetActive(true);
			}else{
				if(kugleUkljucene[i]==1){
					holderLokacija.GetChild(i).GetChild(0).GetChild(0).gameObject.SetActive(true);
					holderLokacija.GetChild(i).GetChild(0).GetChild(1).gameObject.SetActive(false);
					PostaviBoju(i,indexBoja[i]);

				}else if(kugleUkljucene[i]==2){
					holderLokacija.GetChild(i).GetChild(0).GetChild(1).gameObject.SetActive(true);
					holderLokacija.GetChild(i).GetChild(0).GetChild(0).gameObject.SetActive(false);

				}else{
					holderLokacija.GetChild(i).GetChild(0).GetChild(1).gameObject.SetActive(false);
					holderLokacija.GetChild(i).GetChild(0).GetChild(0).gameObject.SetActive(false);

				}

			}
		}


	}
	void PostaviKuglu (int kugla) {
		kugleUkljucene[kugla]=1;
		indexBoja[kugla]=aktivnaBoja;
	}
	void PostaviZvonce (int zvonce) {
		kugleUkljucene[zvonce]=2;
	}
	void PostaviBoju(int dete,int boja){
		// Renderer.material gives this renderer its own material instance, so only this slot's
		// color changes.
		holderLokacija.GetChild(dete).GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material.color=bojeKugli[boja];
	}
	/// <summary>
	/// Takes the first minimum, so ties keep the lower index; for example, {1.2, 0.8, 0.8} returns
	/// 1. It reads rastojanja[0], so there must be at least one slot.
	/// </summary>
	int VratiIndexNajmanjeDuzineRastojanja(){
		int najblizi=0;
		float najblizaDuzina=rastojanja[0];

		for(int i=1;i<rastojanja.Length;i++){
			if(rastojanja[i]<najblizaDuzina){
				najblizaDuzina=rastojanja[i];
				najblizi=i;
			}

		}
		return najblizi;
	}


///////////////////// KLIK NA OBJEKAT

	void KlikNa3DObjekat(string imeObjekta){

		//U SLUCAJU DA IMAM NESTO ZA OBRADU

	}


	void KlikNa2DObjekat(string imeObjekta){

	}


	//co rutina koja proverava duzinu drzanja i na osnovu proteklog vremena prebacuje se u pomeranje objekta
	IEnumerator ProveriDrzanjeKugle(){

		yield return new WaitForSeconds(0.2f);

		// The flag is checked after the wait, so it reflects whether the button was still held 0.2
		// s after the press.
		if(drziPristisnuto){
			PocniKuglu();
			poceoKuglu=true;

		}
	}
	void PocniKuglu(){



	}
	void ZavrshiKuglu(){
		// Overwrites whatever the slot held: a ball in the current aktivnaBoja when aktivnaKugla
		// is set, otherwise state 2.
		if(prethodniIndexnajblizi>=0 && aktivnaKugla){
			PostaviKuglu(prethodniIndexnajblizi);
		}else if(prethodniIndexnajblizi>=0){


			PostaviZvonce(prethodniIndexnajblizi);
		}

		// The reset makes the first frame of the next drag always differ from the nearest index,
		// so SetujStanje runs at once.
		prethodniIndexnajblizi=-1;

		VratiNaPocetnePozicije();




	}

	void AnimacijaDugmeta(string arg,int on){
		if(on==0){
			// pom remembers the pressed object so that the release call (on=1) acts on that same
			// object; arg is ignored on release.
			pom=arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}else if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}

	}


	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

		// Casts up to 30 units and returns the name of the first transform hit, or an empty string
		// when nothing is hit.
		if(Physics.Raycast(ray, out hit, 30)){



			return hit.transform.name;
		}

		return string.Empty;
	}
	string RaycastFunct3DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

		if(Physics.Raycast(ray, out hit, 30)){



			return hit.transform.name;
		}

		return string.Empty;
	}


}
