/*
 * Localises a set of TextMesh labels from per-language XML resources under Lokalizacija/Interfejs.
 * The language is keyed by the PlayerPrefs string jezik, with Engleski as the default.
 * PromeniJezik picks a font and material for the language, copies text and scale from fixed
 * child-node positions into each label, and reshapes Arabic text through ArabicFixer. In play, Z
 * and X step forward and backward through the language list, saving the choice and reapplying it.
 * The static helpers reload and parse the same resource on every call to return one text or one
 * scale, or to fill LevelManager's mission descriptions.
 */
using UnityEngine;
using System.Xml;

public class xmlParserTut : MonoBehaviour {

	public  Font specijalniFont;
	
	public Material specijalniFontMaterijal;
	
	public  Font ObicanFont;
	
	public Material ObicanFontMaterijal;
		
	public Font taiFont;
	
	public Material taiMaterijal;
	
	public TextMesh[] Tekstovi;
	
	private TextAsset aset;	
	
	/// <summary>
	/// Index into ImenaLok. It starts at 0 and is not read from the saved language, so the first Z
	/// press always picks Francuski.
	/// </summary>
	private int brojPom;
	
	/// <summary>
	/// Child-node positions matched to Tekstovi by index: Tekstovi[i] reads node
	/// brojkeZaTekstove[i], so Tekstovi may hold at most nine labels.
	/// </summary>
	int []brojkeZaTekstove={128, 129, 130, 131, 132, 133, 134, 135,139};
	
	/// <summary>
	/// The 26 names serve both as the resource file names and as the saved jezik value.
	/// </summary>
	string []ImenaLok = {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski","Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};

	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Z))
		{
			brojPom++;
			
			// Wraps past the last name: from index 25 (Rumunski), Z goes to 0 (Engleski).
			if(brojPom>ImenaLok.Length-1)
				brojPom=0;
			
			PlayerPrefs.SetString("jezik",ImenaLok[brojPom]);
			PromeniJezik();
			
		}
		else if(Input.GetKeyUp(KeyCode.X))
		{
			brojPom--;
			
			if(brojPom<0)
				brojPom=ImenaLok.Length-1;
			
			PlayerPrefs.SetString("jezik",ImenaLok[brojPom]);
			
			PromeniJezik();
		}
	}
	
	void Start()
	{
		PromeniJezik();
	}

    //Gledam da li jezik koji je aktiviran koristi specijalni font ili residzi obican 
	private bool ProveriJezikZaFont(string trenutni)
	{ 
	 
		// These six languages return false and get ObicanFont; every other language except
		// Tajlandski gets specijalniFont.
		if(trenutni=="Arapski" || trenutni=="Japanski" || trenutni=="Kineski" || trenutni=="Koreanski" || trenutni=="Ruski" || trenutni=="Vijetnamski") 
		{
			return false; 
		}
		else
			return true;
		
	}	 

	public void PromeniJezik()
	{
		
		string jezik = PlayerPrefs.GetString("jezik","Engleski");
		
		Debug.Log("Jezik je " + jezik);
		
		float velicina =1.0f; 
		
		Vector3 skaliranje=new Vector3(1f,1f,1f);

		aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/"+jezik);
		XmlDocument xmlFajl= new XmlDocument();
		// A jezik with no matching resource leaves aset null and throws here.
		xmlFajl.LoadXml(aset.ToString());
		
		// Nodes are addressed by position under the first child, so inserting an element into an
		// XML file shifts every later index used here and below.
		XmlNode Glavni = xmlFajl.FirstChild;
		
		if(jezik=="Tajlandski")
			PromeniFontZaTai();
		else if(ProveriJezikZaFont(jezik)) //Ako je jezik takav da koristi obican font pozivam specijalni da setuje da li se treba koristiti.
			VratiSpecijalniFont();
		else if(jezik!="Tajlandski")
			VartiObicanFont();
		
		for(int i=0;i<Tekstovi.Length;i++)
		{
			Tekstovi[i].text = Glavni.ChildNodes[brojkeZaTekstove[i]].InnerText;
			
			// The first attribute is a uniform scale; "0.8" gives (0.8, 0.8, 0.8). float.Parse
			// reads it with the invariant culture.
			velicina = float.Parse(Glavni.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
			
			skaliranje.x=velicina;
			skaliranje.y=velicina;
			skaliranje.z=velicina;
			
			Tekstovi[i].transform.localScale=skaliranje;	
		}
		
		// Arabic reshaping runs after all texts are set, working on the text already stored in
		// each label.
		if(jezik=="Arapski")
			SrediArapskiObicni();

	}
	 
	private void PromeniFontZaTai()
	{ 
		for(int i=0;i<Tekstovi.Length;i++)
		{
			Tekstovi[i].font=taiFont;
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
		}
	}
	
	private void VartiObicanFont()
	{
		for(int i=0;i<Tekstovi.Length;i++)
		{
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
		}
	}
	
	private void VratiSpecijalniFont()
	{
		for(int i=0;i<Tekstovi.Length;i++)
		{
			Tekstovi[i].font = specijalniFont;
			Tekstovi[i].GetComponent<Renderer>().material = specijalniFontMaterijal;
		}
	}
	
	private void SrediArapskiObicni()
	{
		for(int i=0;i<Tekstovi.Length;i++)
		{
			Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
		}
	}

	
	/// <summary>
	/// Reloads and parses the whole resource on each call; arg is a child-node position, not an
	/// index into brojkeZaTekstove.
	/// </summary>
	public static  string VratiMiTekst(int arg)
	{
		string jezik = PlayerPrefs.GetString("jezik","Engleski");
		
		TextAsset aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/"+jezik);
		
		XmlDocument xmlFajl = new XmlDocument();
		
		xmlFajl.LoadXml(aset.ToString());
		
		XmlNode Glavni = xmlFajl.FirstChild;
		
		string ppom =Glavni.ChildNodes[arg].InnerText;
		
		if(jezik=="Arapski")
			ppom = ArabicSupport.ArabicFixer.Fix(ppom);
		
		return ppom;
	}
	
	public static float VratiMiVelicinu(int arg)
	{
		float velicina;
		
		string jezik = PlayerPrefs.GetString("jezik","Engleski");
		
		TextAsset aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/"+jezik);
		
		XmlDocument xmlFajl = new XmlDocument();
		
		xmlFajl.LoadXml(aset.ToString());
		
		XmlNode Glavni = xmlFajl.FirstChild;
		
		// Reads the same attribute-0 scale that PromeniJezik applies to its labels.
		velicina =float.Parse( Glavni.ChildNodes[arg].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		
		return velicina;
	}
	
	
	public static void SetUpMissions()
	{
		string jezik = PlayerPrefs.GetString("jezik","Engleski");
		
		TextAsset aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/"+jezik);
		
		XmlDocument xmlFajl = new XmlDocument();
		
		xmlFajl.LoadXml(aset.ToString());
		
		XmlNode Glavni = xmlFajl.FirstChild;

		// Requires LevelManager.THIS to be set and targetDiscriptions to have at least eight
		// slots; slot 7 comes from node 101, not 87.
		LevelManager.THIS.targetDiscriptions[0]=Glavni.ChildNodes[80].InnerText;
		LevelManager.THIS.targetDiscriptions[1]=Glavni.ChildNodes[81].InnerText;
		LevelManager.THIS.targetDiscriptions[2]=Glavni.ChildNodes[82].InnerText;
		LevelManager.THIS.targetDiscriptions[3]=Glavni.ChildNodes[83].InnerText;
		LevelManager.THIS.targetDiscriptions[4]=Glavni.ChildNodes[84].InnerText;
		LevelManager.THIS.targetDiscriptions[5]=Glavni.ChildNodes[85].InnerText;
		LevelManager.THIS.targetDiscriptions[6]=Glavni.ChildNodes[86].InnerText;
		LevelManager.THIS.targetDiscriptions[7]=Glavni.ChildNodes[101].InnerText;
		
		if(jezik=="Arapski")
		{
			// Arabic fixing runs after all eight slots are filled and reshapes each stored string
			// in place.
			LevelManager.THIS.targetDiscriptions[0]=ArabicSupport.ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[0]);
			LevelManager.THIS.targetDiscriptions[1]=ArabicSupport.ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[1]);
			LevelManager.THIS.targetDiscriptions[2]=ArabicSupport.ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[2]);
			LevelManager.THIS.targetDiscriptions[3]=ArabicSupport.ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[3]);
			LevelManager.THIS.targetDiscriptions[4]=ArabicSupport.ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[4]);
			LevelManager.THIS.targetDiscriptions[5]=ArabicSupport.ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[5]);
			LevelManager.THIS.targetDiscriptions[6]=ArabicSupport.ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[6]);
			LevelManager.THIS.targetDiscriptions[7]=ArabicSupport.ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[7]);
		}
	}
}
