/*
 * Builds the mission list under sliderHolder, showing at most three missions whose reward is
 * unclaimed. It keeps two PlayerPrefs flags per list position in MisijeGlavnaKontrola:
 * "zadatak"+index marks a completed mission and "pokupioNagradu"+index marks a claimed reward.
 * PodesiSveMisije resets the NovibrojMisije cursor, then calls DodajJednoDugme once per free slot,
 * and SortirajMisije stacks the rows. A claim goes through PokupiNagraduZaMisiju, which records
 * it, pays coins and starts SortirajElemente. That coroutine replaces the row, reselects the
 * active missions and refreshes the badge.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KontrolaZadataka : MonoBehaviour {

	public static  KontrolaZadataka kontrolaMisija;
public xmlParserText xmlParser;
List<ElementiMisije> elementiMisije;
	public Transform sliderHolder;
/// <summary>
/// Badge objects, switched on together when any completed mission is still unclaimed and off
/// otherwise.
/// </summary>
public GameObject[] brojNeSakupljenihMisija;
	float YPoz=-10.2f;
	int zadnjaMisija;
	void Awake () {
		
	}

	/// <summary>
	/// Scan cursor shared by PodesiSveMisije and DodajJednoDugme; the next search for an unclaimed
	/// mission starts here, and it wraps to 0 after the last mission.
	/// </summary>
	int NovibrojMisije;
	int indeks;
	
	public void TestFunkcijaOtkljucajTri(){

		
	}

public void PodesiMisije(){
	PodesiAktivneMisije();
	ProveriZavrseneMisije();
}

/// <summary>
/// Only active missions gain progress in IspunjenZadatak, so this clears every flag and activates
/// the first three unclaimed missions in list order; with 0 and 1 claimed and 2 to 5 unclaimed,
/// missions 2, 3 and 4 become active.
/// </summary>
void PodesiAktivneMisije(){
	if(MisijeGlavnaKontrola.kontrolaMisija==null){return;}
		MisijeGlavnaKontrola.kontrolaMisija.ResetujSveMisije();
	int brojacMisija=0;
	int brojacAktivnihMisija=0;
			for(int i=0;i<MisijeGlavnaKontrola.kontrolaMisija.UkupanBrojMisija();i++){
			if(!DaLiJePokupioNagradu(i)){
				if(brojacAktivnihMisija<3){
					brojacAktivnihMisija++;
					MisijeGlavnaKontrola.kontrolaMisija.PodesiAktivnuMisiju(i);
				}
			}
			}

}

public void ProveriZavrseneMisije(){ //Provera da li je neka misija izvrsena, kako bi se upalio notifikacioni znak
			if(MisijeGlavnaKontrola.kontrolaMisija==null){return;}
	int promeniBrojIzvrsenih=0;

			for(int i=0;i<MisijeGlavnaKontrola.kontrolaMisija.UkupanBrojMisija();i++){
			if(DaLiJeIspunjenaMisija(i))  {

			if(!DaLiJePokupioNagradu(i)){

				Debug.Log("Ispunjena Misija: " +i);
			promeniBrojIzvrsenih++;
			
			}

			}
			}


	if(promeniBrojIzvrsenih>0){
	for (int i=0;i<brojNeSakupljenihMisija.Length;i++){
		brojNeSakupljenihMisija[i].gameObject.SetActive(true);
			}

}else{
		for (int i=0;i<brojNeSakupljenihMisija.Length;i++){
		brojNeSakupljenihMisija[i].gameObject.SetActive(false);
			}
	}

}



/// <summary>
/// Counts unclaimed missions, caps the count at three and adds that many rows; with five unclaimed,
/// three DodajJednoDugme calls each take the next unclaimed index from the cursor.
/// </summary>
public void PodesiSveMisije(){
		NovibrojMisije=0;
		int promeniBrojNeuzetih=0;

		if(MisijeGlavnaKontrola.kontrolaMisija==null){return;}
			for(int i=NovibrojMisije;i<MisijeGlavnaKontrola.kontrolaMisija.UkupanBrojMisija();i++){
			if(!DaLiJePokupioNagradu(i)){

			promeniBrojNeuzetih++;
			
			}
			}
			if(promeniBrojNeuzetih>3){
				promeniBrojNeuzetih=3;
			}
			for (int i=0;i<promeniBrojNeuzetih;i++){
				DodajJednoDugme();
			}
		SortirajMisije();
}

/// <summary>
/// Finds the first unclaimed mission at or after the cursor, creates its row unless a child with
/// that "MisijaDugme" name exists, then moves the cursor one past it.
/// </summary>
public void DodajJednoDugme(){



			if(MisijeGlavnaKontrola.kontrolaMisija==null){return;}
			
			for(int i=NovibrojMisije;i<MisijeGlavnaKontrola.kontrolaMisija.UkupanBrojMisija();i++){

				if(!DaLiJePokupioNagradu(i)){
					

				NovibrojMisije=i;
				break;
				}else{
					NovibrojMisije++;
					
				}
			}
			int promeniBrojNeuzetih=0;
					for(int i=NovibrojMisije;i<MisijeGlavnaKontrola.kontrolaMisija.UkupanBrojMisija();i++){
			if(!DaLiJePokupioNagradu(i)){

			promeniBrojNeuzetih++;
			
			}
			}
			bool vecPostoji=false;
		string MisijaDugme="MisijaDugme"+NovibrojMisije.ToString();
		int kojeDugmeVrati=0;
		// Rows are identified only by GameObject name, so this check keeps a mission from getting
		// a second row after the cursor wraps.
		for (int j=0;j<sliderHolder.childCount;j++){

			if(sliderHolder.GetChild(j).gameObject.name==MisijaDugme){
				vecPostoji=true;
				break;
}
		}
		if(promeniBrojNeuzetih>0){
		if(!vecPostoji){
			DodajDugme(NovibrojMisije);
			
		}
		}
		NovibrojMisije++;
	if(NovibrojMisije>MisijeGlavnaKontrola.kontrolaMisija.UkupanBrojMisija()-1){
				NovibrojMisije=0;
			}

}

/// <summary>
/// Creates a row from the "Misije/DugmeMisije" prefab, named "MisijaDugme"+index for later lookups
/// by name; its collect button becomes "CollectDugme"+index so MisijaEkran can read the index from
/// a click.
/// </summary>
void DodajDugme(int brojMisije){

			GameObject MisijaDugme=(GameObject)Instantiate(Resources.Load("Misije/DugmeMisije"));
			MisijaDugme.gameObject.name = "MisijaDugme"+brojMisije.ToString();
			MisijaDugme.transform.parent=sliderHolder.transform;
			ElementiMisije pravljenjeMisije=MisijeGlavnaKontrola.kontrolaMisija.VratiElementeMisije3(brojMisije);
			MisijaDugme.GetComponent<PodesiDugmeZaMisije>().PodesiImeMisije(xmlParser.VratiMiTekstMisijeBezEntera(pravljenjeMisije.xmlBroj));
				string Rewardd=xmlParser.VratiMiTekst(251);
				string collectterr=xmlParser.VratiMiTekst(220);
			MisijaDugme.GetComponent<PodesiDugmeZaMisije>().LokalizujRewardICollect(Rewardd,collectterr);
			MisijaDugme.GetComponent<PodesiDugmeZaMisije>().PodesiBrojDijamanataZaOsvajanje(pravljenjeMisije.brojNovcica.ToString());
				MisijaDugme.GetComponent<PodesiDugmeZaMisije>().PodesiCollectDugme("CollectDugme"+brojMisije.ToString());
			float ukupnoTreba=pravljenjeMisije.brojMisijaKojeTrebaIzvrsiti;
			float trenZadoljavamMisija=pravljenjeMisije.brojZavrsenihMisija;


			// The claimable graphic shows only when the mission is completed, unclaimed and its
			// stored progress equals the target; all other cases show the other graphic.
			if(DaLiJeIspunjenaMisija(brojMisije)){
				if(!DaLiJePokupioNagradu(brojMisije)){
					if(trenZadoljavamMisija==ukupnoTreba){
						MisijaDugme.GetComponent<PodesiDugmeZaMisije>().PodesiGrafiku(true);
						
					}else{
						MisijaDugme.GetComponent<PodesiDugmeZaMisije>().PodesiGrafiku(false);
						
					}
					
				}else{
					MisijaDugme.GetComponent<PodesiDugmeZaMisije>().PodesiGrafiku(false);
					
				}

				
				
			}else{
				MisijaDugme.GetComponent<PodesiDugmeZaMisije>().PodesiGrafiku(false);
				
			}
				MisijaDugme.GetComponent<PodesiDugmeZaMisije>().PodesiLoaderOdnosTekst(trenZadoljavamMisija+" / "+ukupnoTreba);
			// The bar shows the remaining share: 2 of 4 done gives 1-0.5=0.5, and 4 of 4 gives 0.
			float odnos=1-trenZadoljavamMisija/ukupnoTreba;
				MisijaDugme.GetComponent<PodesiDugmeZaMisije>().PodesiLoaderBar(odnos);
			
				Debug.Log("PodesiLoaderBar : "+odnos+" zamisiju: "+brojMisije);
}


/// <summary>
/// Stacks rows at x -178, 75 units apart from YPoz: row 0 at y -10.2, row 1 at -85.2, row 2 at
/// -160.2. Scale is reset because assigning transform.parent keeps world scale.
/// </summary>
void SortirajMisije(){
			for (int k=0;k<sliderHolder.childCount;k++){
				sliderHolder.GetChild(k).GetComponent<RectTransform>().localPosition=new Vector3(-178,YPoz-(k*75),0);
				sliderHolder.GetChild(k).GetComponent<RectTransform>().localScale=Vector3.one;

			}
}

public void PokupiNagraduZaMisiju(int misija){

	// Written before any refresh so later unclaimed checks skip this mission; only the key's
	// presence is read.
	PlayerPrefs.SetString("pokupioNagradu"+misija.ToString(),"sss");


			string MisijaDugme="MisijaDugme"+misija.ToString();
		int kojeDugmeSalje=0;
		for (int j=0;j<sliderHolder.childCount;j++){
			
			if(sliderHolder.GetChild(j).gameObject.name==MisijaDugme){
				kojeDugmeSalje=j;
				break;
			}
		}

	sliderHolder.GetChild(kojeDugmeSalje).GetComponent<Animator>().SetBool("prikaziMisijeDugme",false);
		ElementiMisije pravljenjeMisije=MisijeGlavnaKontrola.kontrolaMisija.VratiElementeMisije3(misija);
	CoinsDiamondsController.IzmeniStanjeCoina(pravljenjeMisije.brojNovcica);

	// The mission index is passed on; its row is destroyed after the hide animation has had 0.3
	// s.
	StartCoroutine("SortirajElemente",misija);
}
	
	IEnumerator SortirajElemente(int arg){
		yield return new WaitForSeconds(0.3f);
		
		Transform redMisije=sliderHolder.Find("MisijaDugme"+arg.ToString());
		if(redMisije!=null){
			Destroy(redMisije.gameObject);
		}
			// Destroy takes effect at the end of the frame, so this wait keeps the removed row out
			// of DodajJednoDugme's name check and out of the layout.
			yield return new WaitForSeconds(0.001f);
		DodajJednoDugme();
		SortirajMisije();
		PodesiAktivneMisije();
		ProveriZavrseneMisije();

			
	}
	
/// <summary>
/// Called when the screen is disabled, so each opening rebuilds the list from nothing.
/// </summary>
public void UnistiSveElemente(){
		for (int i=0;i<sliderHolder.childCount;i++){
				Destroy(sliderHolder.GetChild(i).gameObject);
			}
}

bool DaLiJeIspunjenaMisija(int zad){
		if(PlayerPrefs.HasKey("zadatak"+zad.ToString())){
			return true;
		}else{
			return false;
			
		}

}

bool DaLiJePokupioNagradu(int zad){
		if(PlayerPrefs.HasKey("pokupioNagradu"+zad.ToString())){ //PlayerPrefs koji cuva da li je pokupio nagradu za odredjenu misiju
			return true;
		}else{
			return false;
			
		}
		
}
	
	void OnApplicationPause(bool paused)
	{
	}
}
