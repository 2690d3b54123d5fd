using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


/// <summary>
/// kontroler je namenjen za energiju soba
/// </summary>
/// 
public class EnergyControllerTutorial : MonoBehaviour {

	public MutualItems2DRoomsControllerTutorial mutualItems2DRoomsControllerTut;

	float brzinaLerpa = 0.1f;

	public Material strokaMat;
	public Material strokaMatZubi;


	public static bool prljavJe;
    public static bool pishkiMuSe;
	public static bool gladanJe;
	public static bool umoranJe = false;
	public static bool smorenJe;
	public static bool bolestanJe;
	public static bool prljaviZubi;

	public static bool poceoMiniIgricu;
    public static bool odigraoMiniIgricu;
	public static int brojacPartijaMiniGames;
	public static bool odigraoBojankicu;

	private int brojacSekundiDnevna;
	private int brojacSekundiKuhinja;
	private int brojacSekundiKupatilo;
	private int brojacSekundiSpavaca;

	float trenutnaVrednostDnevna = 20;
	float trenutnaVrednostKuhinja = 25;
	float trenutnaVrednostKupatilo = 20;
	float trenutnaVrednostSpavaca = 20;

	int trenutnaVrednostCistoce = 25;
	int trenutnaVrednostCistoceZuba = 25;

    int trenutnaVrednostZdravlja = 24;
    bool palimIgru  = true;

	bool pranjeAktivno = false;

	public static EnergyController kontrolaEnergijaTest;

	public static float vremePaljenjaMiniIgre;

	public static float vremePaljenjaMiniIgreRealTime;

	int energijaDnevnaSoba = 100;
	int energijaKuhinjaSoba = 100;
	int energijaKupatiloSoba = 20;
	int energijaSpavacaSoba = 100;

	[Range(1,500)]
	public int sekundeZaSmanjenjeDnevna = 20;
	[Range(1,500)]
	public int sekundeZaPovecanjeDnevna = 20;
	[Range(1,500)]
	public int sekundeZaSmanjenjeKuhinja = 20;

	[Range(1,500)]
    public int sekundeZaSmanjenjeKupatilo = 20;
	
	[Range(1,500)]
    public int sekundeZaSmanjenjeSpavacaVanIgre = 20;
	[Range(1,500)]
    public int sekundeZaSmanjenjeSpavacaUIgri = 20;
	[Range(1,500)]
    public int sekundeZaPovecanjeSpavaca = 20;

    private bool lerpujSrce;
	private float skale;

	ArrayList listaMusica = new ArrayList();

	public DugmiciSredinaTutorial dugmici;

	public DnevnaSobaTutorijal dnevnaSobaTutorial;
	public DnevnaSobaTutorijal kuhinjaTutorial;
	public DnevnaSobaTutorijal spavacaSobaTutorial;

	public Transform textBaloons;

	public static bool zabranaMazenja;
	public static bool cekaKuhinju;
	public static bool cekaPranjeZuba;

	public BedRoom2DControllerTutorial bedroom2DControllerTutorial;
	public Scene2dControllerTutorial scene2DController;
	public Scene3dControllerTutorial scene3dControllerTutorial;

	private void SacuvajVremenaIzlaz()
	{
		PlayerPrefs.SetString("StaroVremeIzlaz",DateTime.Now.ToBinary().ToString());
	}

	public void SacuvajEnergije()
    {
		Debug.Log("sacuvao energije ");
        PlayerPrefs.SetInt("EnergijaSobaIgra", energijaDnevnaSoba);
        PlayerPrefs.SetInt("EnergijaKuhinja", energijaKuhinjaSoba);
        PlayerPrefs.SetInt("EnergijaKupatilo", energijaKupatiloSoba);
        PlayerPrefs.SetInt("EnergijaSpavacaSoba", energijaSpavacaSoba);
        PlayerPrefs.SetInt("trenutnaVrednostCistoce", trenutnaVrednostCistoce);
        PlayerPrefs.SetInt("trenutnaVrednostZdravlja", trenutnaVrednostZdravlja);
        PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);
    }

    public void ZapamtiNaIzlazuIzIgre()
    {

        if (ScreenFlowController.screenFlowController != null)
        {
            ScreenFlowController.screenFlowController.UpaliQuitDijalog();
        }
    }

    public void IzlaziIzIgreSigurno()
    {
		SacuvajVremenaIzlaz();
		
		Debug.Log(" *************************   Izlazim iz Igre ************************* " + BedRoom2DController.spavaAvatar + Komunikacija.moguNotifikacije + Komunikacija.notifDozvojene);

        if(BedRoom2DController.spavaAvatar){
			PlayerPrefs.SetString("OstavljenDaSpava","da");
		}else{
			PlayerPrefs.SetString("OstavljenDaSpava","ne");
		}

		float stariUkupColMerenju = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji",0f);
		stariUkupColMerenju += Time.realtimeSinceStartup;
		PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji",stariUkupColMerenju);

		PlayerPrefs.Save();

        #if UNITY_EDITOR
            Application.Quit();
		#else
			Application.Quit();
		#endif
    }

	void OnDisable()
	{
	}


	void Awake()
	{
		kontrolaEnergijaTest = GetComponent<EnergyController>();

		int ppgEnergijaSoba = PlayerPrefs.GetInt("EnergijaSobaIgra", 25);
        energijaDnevnaSoba = 25;
        int ppgEnergijaKuhinja = PlayerPrefs.GetInt("EnergijaKuhinja", 25);
        energijaKuhinjaSoba = 25;
        int ppgEnergijaKupatilo = PlayerPrefs.GetInt("EnergijaKupatilo", 25);
        energijaKupatiloSoba = 0;
        int ppgEnergijaSpavaca = PlayerPrefs.GetInt("EnergijaSpavacaSoba", 25);
        energijaSpavacaSoba = 25;

        int ppgEnergijacistoca = PlayerPrefs.GetInt("trenutnaVrednostCistoce", 0);
        trenutnaVrednostCistoce = 25;
        int ppgEnergijaZdravlje = PlayerPrefs.GetInt("trenutnaVrednostZdravlja", 24);
        trenutnaVrednostZdravlja = 25;
        int ppgEnergijaCistoceZuba = PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba", 0);
        trenutnaVrednostCistoceZuba = 0;

        mutualItems2DRoomsControllerTut.duggmeDnevna.PodesiProgress(energijaDnevnaSoba);
        mutualItems2DRoomsControllerTut.duggmeKuhinja.PodesiProgress(energijaKuhinjaSoba);
        mutualItems2DRoomsControllerTut.duggmeKupatilo.PodesiProgress(energijaKupatiloSoba + trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba);
        mutualItems2DRoomsControllerTut.duggmeSpavaca.PodesiProgress(energijaSpavacaSoba);
	}

	void Start () {
		zabranaMazenja = false;
		cekaKuhinju = false;
		cekaPranjeZuba = false;

        palimIgru = false;
        InvokeRepeating("Tajmer", 1, 1);
		poceoMiniIgricu = false;
		odigraoMiniIgricu = false;
		pranjeAktivno = false;
		dugmici.PodesiDugmice();
    }

	void ProveriEnergijuDnevna()
	{
		if(energijaDnevnaSoba < 10)
		{
			EnergyControllerTutorial.smorenJe = true;
		}
		else
		{
			EnergyControllerTutorial.smorenJe = false;
		}
	}

	void ProveriEnergijuKuhinja()
	{
		if(energijaKuhinjaSoba < 10)
		{
			EnergyControllerTutorial.gladanJe = true;
		}
		else
		{
			EnergyControllerTutorial.gladanJe = false;
		}
	}

	void Tajmer()
	{
		brojacSekundiDnevna++;
		brojacSekundiKuhinja++;
		brojacSekundiKupatilo++;
		brojacSekundiSpavaca++;

		if(LivingRoom2DControllerTutorial.mazisGa)
		{
			Debug.Log("MAZI GAAA");
			if(brojacSekundiDnevna >= sekundeZaPovecanjeDnevna)
			{
				brojacSekundiDnevna = 0;
				PovecajDnevnuZa1();
			}
		}

		if(brojacSekundiKuhinja >= sekundeZaSmanjenjeKuhinja)
		{
			brojacSekundiKuhinja = 0;
		}

		if(brojacSekundiKupatilo >= sekundeZaSmanjenjeKupatilo)
		{
			brojacSekundiKupatilo = 0;
		}


		if(BedRoom2DControllerTutorial.spavaAvatar)
		{
			brojacSekundiSpavaca = 0;
			PovecajSpavacuZa1();
		}
	}

	private void SmanjiDnevnuZa1()
	{
		if(energijaDnevnaSoba > 0)
		{
			energijaDnevnaSoba --;
		}

		ProveriEnergijuDnevna();
	}

	public void PrestaniSrce()
	{
		lerpujSrce = false;
	}

	private void PovecajDnevnuZa1()
	{
		if(energijaDnevnaSoba < 100)
		{
			energijaDnevnaSoba += 25;
		}

		if(energijaDnevnaSoba >= 100)
		{
			energijaDnevnaSoba = 100;

			KontrolaEkranaHUDTut.animationControler.PustiIdle("gladan");
			LivingRoom2DControllerTutorial.mazisGa = false;
			KontrolaEkranaHUDTut.soundControler.ZaustaviJedanZvuk(15);
			zabranaMazenja = true;
			cekaKuhinju = true;

			dugmici.UpaliDugme(1);
			dnevnaSobaTutorial.UpaliRukuPistolj();
			textBaloons.GetChild(0).gameObject.SetActive(false);
			textBaloons.GetChild(1).gameObject.SetActive(true);
		}

		skale = energijaDnevnaSoba/100f;

        if (skale <= 1f)
        {
            lerpujSrce = true;
           
        }

        ProveriEnergijuDnevna();
	}

	private void PovecajSpavacuZa1()
	{
		if (energijaSpavacaSoba < 100)
		{
		    energijaSpavacaSoba += 10;
		}

		if (energijaSpavacaSoba >= 100)
		{
            energijaSpavacaSoba = 100;

			bedroom2DControllerTutorial.DeaktivirajOvcice();
			KontrolaEkranaHUDTut.animationControler.PustiIdle("nebitno");
			KontrolaEkranaHUDTut.soundControler.ZaustaviSveZvuke();

			textBaloons.GetChild(7).gameObject.SetActive(true);
			spavacaSobaTutorial.UpaliRukuPistolj();
        }
	}

	void Update()
	{
		if(pranjeAktivno)
		{
			Color mojaBoja = strokaMat.GetColor("_TintColor");
			strokaMat.SetColor("_TintColor",Color.Lerp(strokaMat.GetColor("_TintColor"),new Color(mojaBoja.r,mojaBoja.g,mojaBoja.b,0),0.02f));
			strokaMatZubi.SetColor("_TintColor",Color.Lerp(strokaMat.GetColor("_TintColor"),new Color(mojaBoja.r,mojaBoja.g,mojaBoja.b,0),0.02f));
		}


		if( Mathf.Abs(trenutnaVrednostDnevna - energijaDnevnaSoba) > 0.01f)
		{
			trenutnaVrednostDnevna = Mathf.Lerp(trenutnaVrednostDnevna,energijaDnevnaSoba,brzinaLerpa);
			mutualItems2DRoomsControllerTut.duggmeDnevna.PodesiProgress(trenutnaVrednostDnevna);
		}
		if( Mathf.Abs(trenutnaVrednostKuhinja - energijaKuhinjaSoba) > 0.01f)
		{
			trenutnaVrednostKuhinja = Mathf.Lerp(trenutnaVrednostKuhinja,energijaKuhinjaSoba,brzinaLerpa);
			mutualItems2DRoomsControllerTut.duggmeKuhinja.PodesiProgress(trenutnaVrednostKuhinja);
		}
		if( Mathf.Abs(trenutnaVrednostKupatilo - (energijaKupatiloSoba+trenutnaVrednostCistoce+trenutnaVrednostCistoceZuba)) > 0.01f)
		{
			trenutnaVrednostKupatilo = Mathf.Lerp(trenutnaVrednostKupatilo,(energijaKupatiloSoba+trenutnaVrednostCistoce+trenutnaVrednostCistoceZuba),brzinaLerpa);
			mutualItems2DRoomsControllerTut.duggmeKupatilo.PodesiProgress(trenutnaVrednostKupatilo);
		}
		if( Mathf.Abs(trenutnaVrednostSpavaca - energijaSpavacaSoba) > 0.01f)
		{
			trenutnaVrednostSpavaca = Mathf.Lerp(trenutnaVrednostSpavaca,energijaSpavacaSoba,brzinaLerpa);
			mutualItems2DRoomsControllerTut.duggmeSpavaca.PodesiProgress(trenutnaVrednostSpavaca);
		}



		if(Input.GetKeyUp(KeyCode.A))
		{
			DodajEnergijuDnevna(5);
		}
		else if(Input.GetKeyUp(KeyCode.L))
		{
			LevelController.levelController.PovecajPoene(100);
		}
		else if(Input.GetKeyUp(KeyCode.S))
		{
			DodajEnergijuKuhinja(5);
		}
		else if(Input.GetKeyUp(KeyCode.R))
		{
			trenutnaVrednostZdravlja = 1;
		}
		else if(Input.GetKeyUp(KeyCode.D))
		{
			Opran();
		}
		else if(Input.GetKeyUp(KeyCode.F))
		{
			DodajEnergijuSpavanje(5);
		}
		else if(Input.GetKeyUp(KeyCode.B))
		{
			
		}
		else if(Input.GetKeyUp(KeyCode.Q))
		{
		
		}
		else if(Input.GetKeyUp(KeyCode.H))
		{
			
		}
		else
		{

		}
	
	}

	public int VratiEnergijuCistoceZuba()
	{
		return trenutnaVrednostCistoceZuba;
	}

	public int VratiEnergijuCistoce()
	{
		return trenutnaVrednostCistoce;
	}

	public int VratiEnergijuDnevna()
	{
		return energijaDnevnaSoba;
	}

	public int VratiEnergijuKuhinja()
	{
		return energijaKuhinjaSoba;
	}

	public int VratiEnergijuKupatilo()
	{
		return energijaKupatiloSoba;
	}

	public int VratiEnergijuSpavaca()
	{
		return energijaSpavacaSoba;
	}

	public void DodajEnergijuDnevna(int en)
	{
		
		energijaDnevnaSoba += en;
		if(energijaDnevnaSoba > 100)
			energijaDnevnaSoba = 100;
	
		if(energijaDnevnaSoba <= 100)
			LevelController.levelController.PovecajPoene(Mathf.Clamp(en,0,101));

		ProveriEnergijuDnevna();
	}


	public void DodajEnergijuDnevnaIzTeretane(int en)
	{

		energijaDnevnaSoba += en;
		if (energijaDnevnaSoba > 100)
			energijaDnevnaSoba = 100;
		ProveriEnergijuDnevna();
	}

	public void SmanjiEnergijuDnevna(int en)
	{
		energijaDnevnaSoba -= en;
		if(energijaDnevnaSoba < 0)
			energijaDnevnaSoba = 0;

		ProveriEnergijuDnevna();
	}

	public void DodajEnergijuKuhinja(int en)
	{
		energijaKuhinjaSoba += en;
		if (energijaKuhinjaSoba > 100)
        {
			cekaKuhinju = false;

			energijaKuhinjaSoba = 100; 
			dugmici.UpaliDugme(2);
			kuhinjaTutorial.UpaliRukuPistolj();
			textBaloons.GetChild(3).gameObject.SetActive(true);
			KontrolaEkranaHUDTut.animationControler.PustiIdle("kupatilo");
		}

		ProveriEnergijuKuhinja();
	}

	public void SmanjiEnergijuKuhinja(int en)
	{
		energijaKuhinjaSoba -= en;
		if(energijaKuhinjaSoba < 0)
			energijaKuhinjaSoba = 0;
		ProveriEnergijuKuhinja();
	}

	public void Pishkio(bool malaNuzda)
	{
        StartCoroutine("Nuzda",malaNuzda);
	}

	/// <summary>
	/// SpavacaSobaTut calls this when the sleep loop starts: the sleep need is filled.
	/// </summary>
	public void SpavaTut()
	{
		energijaSpavacaSoba = 100;
	}

	public void PrekiniNuzdu()
	{
		StopCoroutine("Nuzda");
	}

    private IEnumerator Nuzda(bool mala)
    {
		int razlika = 50 - energijaKupatiloSoba;

		
        if(mala)
		{
			for(int i = 0 ; i < 5; i++)
			{
				yield return new WaitForSeconds(0.5f);
				energijaKupatiloSoba+=razlika/5;
			}
			
		}
		else
		{
            for (int i = 0; i < 7; i++)
            {
				yield return new WaitForSeconds(0.5f);
				energijaKupatiloSoba+=razlika/7;
               
            }
            
		}

		energijaKupatiloSoba = 50;

		scene2DController.UkljuciSobu(2);
			scene3dControllerTutorial.UkljuciSobu(2);


	}

	public void KrecePranje()
	{

		pranjeAktivno = true;
	}

	public void StaoPranje()
	{
		pranjeAktivno = false;
	}

	public void Opran()
	{
		pranjeAktivno = false;
		if (trenutnaVrednostCistoce < 25)
		{
			LevelController.levelController.PovecajPoene(25);
		}
		trenutnaVrednostCistoce = 25;
	}

	public void OpraniZubi()
	{
		if(trenutnaVrednostCistoceZuba < 22)
		{
			LevelController.levelController.PovecajPoene(25);


			trenutnaVrednostCistoceZuba = 25;
		}
	}

	public void DodajEnergijuSpavanje(int en)
	{
		Debug.Log("dodaje "+en);
		energijaSpavacaSoba += en;
		if (energijaSpavacaSoba > 100)
		{
			energijaSpavacaSoba = 100;
        }

	if(energijaSpavacaSoba <= 100)
			LevelController.levelController.PovecajPoene(Mathf.Clamp(en,0,101));
    }

    public void PijeSleepNapitakIzAjncera()
    {
        StartCoroutine("PovecajEnergijuSpavanjeSaDelayom");
    }

    bool aktivnaKorutinaPovecajEnergijuSpavanjeSaDelayom;

    private IEnumerator PovecajEnergijuSpavanjeSaDelayom()
    {
        aktivnaKorutinaPovecajEnergijuSpavanjeSaDelayom = true;
        yield return new WaitForSeconds(2.5f);
        aktivnaKorutinaPovecajEnergijuSpavanjeSaDelayom = false;
    }
}
