/*
 * Runs the decoration shop. Tabs show one of four category groups, and ownership of an item is the
 * presence of a PlayerPrefs key "DekoracijaKat{category}Item{index}". Tapping an unowned item with
 * enough coins deducts its price through CoinsDiamondsController and writes the key. OsveziCeneSve
 * then hides the price overlay of each owned item and refreshes the coin text. Dragging an item
 * upward starts dragControll only for owned items, and a HUD press and release on the same object
 * is dispatched by name through KliknutoNa.
 */
using UnityEngine;

public class OdaberiDekoraciju : MonoBehaviour {
	private string rez;

	public GameObject[] obeleziAktivniDugmici;
	public GameObject[] grupeDekoracija;
	public GameObject loader;
	public GameObject DijalogNotEnoughCoins;

	private int trenutnoAktivnaKategorija;

	public PustiMuziku muzikaControll;

	public DragControllJelka dragControll;
	public TextMesh stanjeCoinaText;

	/// <summary>
	/// Prices are indexed by item position within the category's first child; ukrasi and kutije
	/// start their label loops at 1 because item 0 of each is given away in Start.
	/// </summary>
	private int[] ceneUkrasa=new int[]{0,60,150,150,80,50,50,50,50,50,50,50,50,50,50,60,60,60,60,60,60,60,60,60,80,80,80,80,80,80,80,80,80};
	private int[] ceneDodataka=new int[]{250,120,80,200,220,250,150,90,90,90,100,200,250,350,350,350,350,350,150,150,150,150,150,150,150,150,150,150,150,150};
	private int[] ceneKutija=new int[]{250,350,200,400,350,500,600,500,400,350,250,250,250,250,350,350,350,350,200,200,200,200};

	public SoundController kojiZvuk;

	public ScreenShotKontrolerDrugeScene screenshot;

	private bool svetiljkeUpaljene;

	public GameObject svetiljke;
	public GameObject svetiljkeDugmeOn;
	public GameObject svetiljkeDugmeOff;

	private string pom=string.Empty;


	// Use this for initialization
	void Start () {

		Selektuj (0);

		//zato sto se nece u crticu koji je na pocetku izborom dekoracija setovati taj klik .. te su prozvodljeni ukrasi na jelci za cice i i fino se pojedno drugi put je zauvek otljuceno
		PlayerPrefs.SetString("DekoracijaKat0Item0","aaa");
		// Together with the line above, marks item 0 of categories 0 and 2 as owned on every
		// start; only the presence of a key is ever checked, never its value.
		PlayerPrefs.SetString("DekoracijaKat2Item0","aaa");

		// Fills each label through a fixed child path whose GetChild(1) is the price overlay that
		// OsveziCeneSve shows or hides.
		PodesiCeneText();

		OsveziCeneSve();


	}

	void PodesiCeneText(){

		for(int i=1;i<grupeDekoracija[0].transform.GetChild(0).childCount;i++){
			//ukrasi

			grupeDekoracija[0].transform.GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetComponent<TextMesh>().text=ceneUkrasa[i].ToString();
		}
		//dodaci
		for(int i=0;i<grupeDekoracija[1].transform.GetChild(0).childCount;i++){

			grupeDekoracija[1].transform.GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetComponent<TextMesh>().text=ceneDodataka[i].ToString();
		}

		for(int i=1;i<grupeDekoracija[2].transform.GetChild(0).childCount;i++){
			//kutije

			grupeDekoracija[2].transform.GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetComponent<TextMesh>().text=ceneKutija[i].ToString();
		}

	}

	// Update is called once per frame
	void Update () {

		// Escape leaves only while the not-enough-coins dialog is inactive. It sends "Reklame"
		// with "IzlazIzJelke" to a "Komunikacija" object when one exists, then activates loader.
		if(Input.GetKeyUp(KeyCode.Escape) && !DijalogNotEnoughCoins.activeInHierarchy){

			//posaljui u glavni meni

			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find("Komunikacija").SendMessage("Reklame","IzlazIzJelke"); 

			}
			loader.SetActive(true);

			Debug.Log("PREDJI U GLAVNU SCENU");
		}

		if(Input.GetMouseButtonDown(0)){
			rez=RaycastFunct(Input.mousePosition);

			// Only names containing "Duggme" get the pressed animation, but every hit name is
			// stored in rez for the release comparison.
			if (rez.Contains ("Duggme")) {
				AnimacijaDugmeta(rez,0);
			}

		}else if(Input.GetMouseButtonUp(0)){
			string rez1= RaycastFunct(Input.mousePosition);

			AnimacijaDugmeta(rez,1);

			// Press and release on empty space both give an empty string and also reach
			// KliknutoNa, which then only plays sound 0.
			if (rez ==rez1) {
				KliknutoNa (rez);
			}
		}
	}

	public void PrevukaoGore(int indeksDugmeta){
		Debug.Log("PrevukaoGore "+indeksDugmeta);

		// Only owned items can be dragged; an unowned item's key is missing until
		// KliknutoKategorijaDugme buys it.
		if(PlayerPrefs.HasKey("DekoracijaKat"+trenutnoAktivnaKategorija+"Item"+indeksDugmeta)){

			dragControll.StartDraging(trenutnoAktivnaKategorija,indeksDugmeta);
		}

	}
	public void KliknutoKategorijaDugme(int indeksDugmeta){
		Debug.Log("KliknutoKategorijaDugme "+indeksDugmeta);

		//samo prvi put kada nije kupljeno obracunavas coine
		//prvo proverava da li je kpupljen u svakom slucaju

		if(PlayerPrefs.HasKey("DekoracijaKat"+trenutnoAktivnaKategorija+"Item"+indeksDugmeta)){

			//bio je vec kupljen i ne treba cistiti
			Debug.Log("nista jer je samo klik na dugme koje je kupljeno");
		}else{
			//potencijalno ima novaca dal za kupiti

			int cena=0;

			// For category 3 no price array is used, so cena stays 0: the check passes and the
			// item is recorded with a deduction of 0.
			if(trenutnoAktivnaKategorija==0){
				cena=ceneUkrasa[indeksDugmeta];
			}else if(trenutnoAktivnaKategorija==1){
				cena=ceneDodataka[indeksDugmeta];
			}else if(trenutnoAktivnaKategorija==2){
				cena=ceneKutija[indeksDugmeta];
			}


			// The purchase goes through when coins are at least the price; for example, 150 coins
			// buy a 150 item and leave 0.
			if(CoinsDiamondsController.VratiBrojCoina()>=cena){
				//pare ima proveravaj
				CoinsDiamondsController.IzmeniStanjeCoina(-cena);

				// The key is written after the deduction, so OsveziCeneSve then hides this item's
				// price overlay and shows the new balance.
				PlayerPrefs.SetString("DekoracijaKat"+trenutnoAktivnaKategorija+"Item"+indeksDugmeta,"aaa");

				OsveziCeneSve();

				kojiZvuk.PustiZvuk(2);
			}else{
				DijalogNotEnoughCoins.SetActive(true);

			}

		}


	}

	void OsveziCeneSve(){

		stanjeCoinaText.text=CoinsDiamondsController.VratiBrojCoina().ToString();

		for(int i=1;i<grupeDekoracija[0].transform.GetChild(0).childCount;i++){//ukrasi

			// The key is built by concatenation; for example, category 0, item 3 gives
			// "DekoracijaKat0Item3".
			if(PlayerPrefs.HasKey("DekoracijaKat"+0+"Item"+i)){
				grupeDekoracija[0].transform.GetChild(0).GetChild(i).GetChild(1).gameObject.SetActive(false);

			}else{

				grupeDekoracija[0].transform.GetChild(0).GetChild(i).GetChild(1).gameObject.SetActive(true);
			}
		}

		for(int i=0;i<grupeDekoracija[1].transform.GetChild(0).childCount;i++){//DODACI
			if(PlayerPrefs.HasKey("DekoracijaKat"+1+"Item"+i)){
				grupeDekoracija[1].transform.GetChild(0).GetChild(i).GetChild(1).gameObject.SetActive(false);

			}else{

				grupeDekoracija[1].transform.GetChild(0).GetChild(i).GetChild(1).gameObject.SetActive(true);
			}

		}

		for(int i=1;i<grupeDekoracija[2].transform.GetChild(0).childCount;i++){//KUTIJE
			if(PlayerPrefs.HasKey("DekoracijaKat"+2+"Item"+i)){
				grupeDekoracija[2].transform.GetChild(0).GetChild(i).GetChild(1).gameObject.SetActive(false);

			}else{

				grupeDekoracija[2].transform.GetChild(0).GetChild(i).GetChild(1).gameObject.SetActive(true);
			}
		}




	}


	public void KliknutoNa(string imeObjekta){

		// The screenshot button plays sound 1 and every other name plays sound 0 before dispatch.
		if(imeObjekta=="ScreenshotDuggme"){
			kojiZvuk.PustiZvuk(1);
		}else{
			kojiZvuk.PustiZvuk(0);
		}

		if(imeObjekta=="UkrasiDuggme"){

			Selektuj(0);
		}else if(imeObjekta=="DodaciDuggme"){

			Selektuj(1);
		}else if(imeObjekta=="KutijceDuggme"){

			Selektuj(2);
		}else if(imeObjekta=="LampioniDuggme"){

			Selektuj(3);
		}else if(imeObjekta=="MuzikaDuggme"){

			muzikaControll.PustiSledecu();

		}else if(imeObjekta=="SvetiljkeDuggme"){
			ToogleLights();

		}else if(imeObjekta=="ScreenshotDuggme"){

			screenshot.Slikaj();

		}else if(imeObjekta=="CloseDuggme"){

			//posaljui u glavni meni

			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find("Komunikacija").SendMessage("Reklame","IzlazIzJelke"); 

			}
			loader.SetActive(true);
			Debug.Log("PREDJI U GLAVNU SCENU");



		}else if (imeObjekta == "CoinsHolderDuggme") {
			// Sets the static flag and shows the loader, like the close path but without sending
			// the message.
			Komunikacija.upaliShopIzJelku=true;
			loader.SetActive(true);
		}
	}

	/// <summary>
	/// svetiljkeUpaljene starts false, so the first press turns the lights on; the On and Off
	/// buttons always show opposite states.
	/// </summary>
	void ToogleLights(){
		if(svetiljkeUpaljene){
			svetiljkeUpaljene=false;
		}else{

			svetiljkeUpaljene=true;
		}
		svetiljke.SetActive(svetiljkeUpaljene);
		svetiljkeDugmeOn.SetActive(svetiljkeUpaljene);
		svetiljkeDugmeOff.SetActive(!svetiljkeUpaljene);
	}
	string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		// Uses the HUD camera of the static Scene2dController instance, which PodesiKicenje.Start
		// assigns.
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

		if(Physics.Raycast(ray, out hit, 30)){

			return hit.transform.name;
		}



		return string.Empty;
	}

	void AnimacijaDugmeta(string arg,int on){
		if(on==0){
			pom=arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}else if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}

	}


	void Selektuj(int kategorija){
		trenutnoAktivnaKategorija=kategorija;

		// The loop is fixed at 4, so both arrays need at least four entries; exactly one group and
		// its marker stay active.
		for(int i=0;i<4;i++){
			if(i==trenutnoAktivnaKategorija){

				obeleziAktivniDugmici[i].SetActive(true);
				grupeDekoracija[i].SetActive(true);
			}else{
				obeleziAktivniDugmici[i].SetActive(false);
				grupeDekoracija[i].SetActive(false);
			}
		}

	}

}
