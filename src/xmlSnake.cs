/*
 * Loads a per-language XML text asset from Resources and fills TextMesh labels with its entries,
 * scaling each label by an attribute of its entry. The language comes from the "jezik" PlayerPrefs
 * key, defaulting to "Engleski"; Start applies it once, and the Z and X keys step through
 * ImenaLok, save the choice and reapply it. A font and material pair is picked by language before
 * texts are set, and Arabic text gets an extra pass afterwards.
 */
using UnityEngine;
using System.Text;
using System.Xml;
using System.Globalization;
using ArabicSupport;

public class xmlSnake : MonoBehaviour {
	
	public Font specijalniFont;
	public Material specijalniFontMaterijal;
	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	public Font taiFont;
	public Material taiMaterijal;
	public TextMesh [] Tekstovi;
	TextAsset aset;
	
	/// <summary>
	/// Child node indices under the XML root; Tekstovi[i] receives node brojkeZaTekstove[i], so
	/// Tekstovi needs at least ten entries.
	/// </summary>
	int [] brojkeZaTekstove = new int [] {1,2,3,8,68,27,54,70,71,28};
	int brojPom;

	string [] ImenaLok = new string[] { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski"};
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Z))
		{
			brojPom++;
			// Wraps both ways: Z past index 25 returns to 0, X below 0 goes to 25; brojPom starts
			// at 0 whatever language is stored.
			if(brojPom > ImenaLok.Length -1)
				brojPom = 0;
			PlayerPrefs.SetString("jezik",ImenaLok[brojPom]);
			PromeniJezik();
		}
		else if(Input.GetKeyUp(KeyCode.X))
		{
			brojPom--;
			if(brojPom < 0)
				brojPom = ImenaLok.Length -1;
			PlayerPrefs.SetString("jezik",ImenaLok[brojPom]);
			PromeniJezik();
		}
	}
	
	bool ProveriJezikZaFont(string trenutni)
	{
		// Listed languages return false and so get ObicanFont; the rest get specijalniFont.
		if(trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni == "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski")
			return false;
		else 
			return true;
	}
	
	void Start () {
		PromeniJezik ();	
	}
	
	public void PromeniJezik()
	{
		string aa = PlayerPrefs.GetString("jezik","Engleski");
		Debug.Log("Jezik je " + aa);
		float br = 1;
		Vector3 scaleText = new Vector3 (1, 1, 1);
		aset = Resources.Load("Lokalizacija/MiniIgrice/" + aa) as TextAsset;
		
		XmlDocument doc1;
		doc1 = new XmlDocument();
		doc1.LoadXml(aset.ToString());
		XmlNode root;
		root = doc1.FirstChild;
		
		if(aa == "Tajlandski")
		{
			PromeniFontZaTai();
		}
		else if(ProveriJezikZaFont(aa))
		{
			VratiSpecijalniFont();
		}
		else 
		{
			VartiObicanFont();
		}
		for (int i = 0; i < brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].text = root.ChildNodes[brojkeZaTekstove[i]].InnerText;
			// The node's first attribute, parsed with the invariant culture so "0.8" reads the
			// same in any locale, becomes a uniform scale such as (0.8, 0.8, 0.8).
			br = float.Parse(root.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
			scaleText.x = br;
			scaleText.y = br;
			scaleText.z = br;
			Tekstovi[i].transform.localScale = scaleText;
		}

		// Runs after the loop so it rewrites the text just loaded; the else below pairs only with
		// the Ruski check.
		if(aa == "Arapski")
			SrediArapskiObicni();
		if(aa == "Ruski")
			SrediRuski();
		else 
			SrediOstalo();
	}

	void VratiSpecijalniFont()
	{
		// Covers all Tekstovi, while the other two font methods cover only the first ten.
		for(int i = 0; i < Tekstovi.Length; i++)
		{
			Tekstovi[i].font = specijalniFont;
			Tekstovi[i].GetComponent<Renderer>().material = specijalniFontMaterijal;
		}
	}

	void PromeniFontZaTai()
	{
		for (int i = 0; i < brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].font = taiFont;
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
		}
	}
	
	void VartiObicanFont()
	{
		for (int i = 0; i < brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
		}
	}

	void SrediArapskiObicni()
	{
		for (int i = 0; i < brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
		}
	}
	
	void SrediRuski()
	{
	}
	
	void SrediOstalo()
	{
	}
}
