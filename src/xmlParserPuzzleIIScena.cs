/*
 * Localises the scene's TextMesh labels. The PlayerPrefs "jezik" value picks an XML TextAsset
 * under Resources/Lokalizacija/MiniIgrice. Each label takes the text of a fixed child node and a
 * uniform scale from that node's first attribute. The font set depends on the language, and Arabic
 * text goes through ArabicFixer. The Z and X keys step through the language list and reapply. The
 * static helpers reload the file on each call to fetch one string, one size, or the mission
 * descriptions.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class xmlParserPuzzleIIScena : MonoBehaviour {

	//Tekstovi po redosledu prikazivanja

	public Font specijalniFont;
	public Material specijalniFontMaterijal;

	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal;



	public TextMesh[] Tekstovi;
	TextAsset aset;

	int brojPom;

	/// <summary>
	/// Child node index for each label, matched to Tekstovi by position; Tekstovi must not be
	/// longer than this array.
	/// </summary>
	int[] brojkeZaTekstove = {87,102,95,95,94,94,88,96,35};

	/// <summary>
	/// Each entry is both a resource file name and a stored "jezik" value.
	/// </summary>
	string[] ImenaLok = {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski",
						 "Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski",
						 "Hrvatski","Kineski","Norveski","Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};

	// Update is called once per frame
	void Update () {


		// Wraps at both ends. brojPom starts at 0, not at the saved language, so the first Z press
		// selects the second entry.
		if (Input.GetKeyUp (KeyCode.Z))
		{
			brojPom++;
			if (brojPom > ImenaLok.Length -1)
			{
				brojPom = 0;
			}

			PlayerPrefs.SetString ("jezik",ImenaLok [brojPom]);

			PromeniJezik ();
		}
		else  if (Input.GetKeyUp (KeyCode.X))
		{
			brojPom--;
			if (brojPom < 0)
			{
				brojPom = ImenaLok.Length-1;
			}

			PlayerPrefs.SetString ("jezik",ImenaLok [brojPom]);

			PromeniJezik ();
		}
	}


	void Start ()
	{
		PromeniJezik ();
	}

	/// <summary>
	/// Returns false for six languages, which then get ObicanFont; the rest get specijalniFont, and
	/// Tajlandski is handled before this check.
	/// </summary>
	private bool ProveriJezikZaFont(string trenutni)
	{
		if (trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni == "Koreanski" 
		    || trenutni == "Ruski" || trenutni == "Vijetnamski")
		{
			return false;
		}
		else
		{return true;}
	}


	public void PromeniJezik()
	{
				string Jezik = PlayerPrefs.GetString ("jezik","Engleski");

				Debug.Log ("Jezik je " + Jezik);

				float f = 1.0f;

				Vector3 vek = new Vector3 (1f, 1f, 1f);

				aset = (TextAsset)Resources.Load ("Lokalizacija/MiniIgrice/"+Jezik);
				XmlDocument doc = new XmlDocument ();
				// With a null resolver, external resources referenced by the XML are not resolved.
				doc.XmlResolver = null;
				doc.LoadXml (aset.ToString ());
				// FirstChild serves as the root, so nothing, such as an XML declaration, may come
				// before the root element.
				XmlNode RootNode = doc.FirstChild;

				if (Jezik == "Tajlandski")
				{
					PromeniFontZaTai();
				}
				else if (ProveriJezikZaFont(Jezik))
				{
					VratiSpecijalniFont();
				}
				else if (Jezik != "Tajlandski")
				{
					VartiObicanFont();
				}

				for (int i = 0; i < Tekstovi.Length; i++)
				{
					Tekstovi[i].text = RootNode.ChildNodes[brojkeZaTekstove[i]].InnerText;
					// Invariant culture makes "1.2" parse the same under any device locale; the
					// one value becomes x, y and z of the scale.
					f = float.Parse(RootNode.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);

					vek.x = f;
					vek.y = f;
					vek.z = f;

					Tekstovi[i].transform.localScale = vek;
				}

				// Shaping is applied after all texts are set, to each label's current text.
				if (Jezik == "Arapski")
				{
					SrediArapskiObicni();
				}
	}

	private void PromeniFontZaTai()
	{
		for (int i = 0; i < Tekstovi.Length; i++)
		{
			Tekstovi[i].font = taiFont;
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
		}
	}

	private void VartiObicanFont()
	{
		for (int i = 0; i < Tekstovi.Length; i++)
		{
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
		}
	}

	private void VratiSpecijalniFont()
	{
		for (int i = 0; i < Tekstovi.Length; i++)
		{
			Tekstovi[i].font = specijalniFont;
			Tekstovi[i].GetComponent<Renderer>().material = specijalniFontMaterijal;
		}
	}

	private void SrediArapskiObicni()
	{
		for (int i = 0; i < Tekstovi.Length; i++)
		{
			Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
		}
	}

	/// <summary>
	/// Loads and parses the whole file on every call; arg is the index of a child node of the root.
	/// </summary>
	public static string VratiMiTekst (int arg)
	{
		string Jezik = PlayerPrefs.GetString ("jezik","Engleski");
		TextAsset aset = (TextAsset)Resources.Load ("Lokalizacija/MiniIgrice/"+Jezik);
		XmlDocument doc = new XmlDocument ();
		doc.XmlResolver = null;
		doc.LoadXml (aset.ToString ());
		XmlNode RootNode = doc.FirstChild;
		string Tekst = RootNode.ChildNodes[arg].InnerText;

		if (Jezik == "Arapski")
		{
			Tekst = ArabicFixer.Fix(Tekst);
		}
		return Tekst;
	}

	/// <summary>
	/// Reads node arg's first attribute as an invariant-culture float, the same value PromeniJezik
	/// uses for label scale.
	/// </summary>
	public static float VratiMiVelicinu(int arg)
	{
		float vel;

		string Jezik = PlayerPrefs.GetString ("jezik","Engleski");
		TextAsset aset = (TextAsset)Resources.Load ("Lokalizacija/MiniIgrice/"+Jezik);
		XmlDocument doc = new XmlDocument ();
		doc.XmlResolver = null;
		doc.LoadXml (aset.ToString ());
		XmlNode RootNode = doc.FirstChild;

		vel = float.Parse (RootNode.ChildNodes[arg].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);

		return vel;
	}

	/// <summary>
	/// Fills slots 0–6 from nodes 80–86 and slot 7 from node 101, so targetDiscriptions needs at
	/// least eight entries.
	/// </summary>
	public static void SetUpMissions()
	{
		string Jezik = PlayerPrefs.GetString ("jezik","Engleski");
		TextAsset aset = (TextAsset)Resources.Load ("Lokalizacija/MiniIgrice/"+Jezik);
		XmlDocument doc = new XmlDocument ();
		doc.XmlResolver = null;
		doc.LoadXml (aset.ToString ());
		XmlNode RootNode = doc.FirstChild;



		LevelManager.THIS.targetDiscriptions[0] = RootNode.ChildNodes[80].InnerText;
		LevelManager.THIS.targetDiscriptions[1] = RootNode.ChildNodes[81].InnerText;
		LevelManager.THIS.targetDiscriptions[2] = RootNode.ChildNodes[82].InnerText;
		LevelManager.THIS.targetDiscriptions[3] = RootNode.ChildNodes[83].InnerText;
		LevelManager.THIS.targetDiscriptions[4] = RootNode.ChildNodes[84].InnerText;
		LevelManager.THIS.targetDiscriptions[5] = RootNode.ChildNodes[85].InnerText;
		LevelManager.THIS.targetDiscriptions[6] = RootNode.ChildNodes[86].InnerText;
		LevelManager.THIS.targetDiscriptions[7] = RootNode.ChildNodes[101].InnerText;

		if (Jezik == "Arapski")
		{
			LevelManager.THIS.targetDiscriptions[0] = ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[0]);
			LevelManager.THIS.targetDiscriptions[1] = ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[1]);
			LevelManager.THIS.targetDiscriptions[2] = ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[2]);
			LevelManager.THIS.targetDiscriptions[3] = ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[3]);
			LevelManager.THIS.targetDiscriptions[4] = ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[4]);
			LevelManager.THIS.targetDiscriptions[5] = ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[5]);
			LevelManager.THIS.targetDiscriptions[6] = ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[6]);
			LevelManager.THIS.targetDiscriptions[7] = ArabicFixer.Fix(LevelManager.THIS.targetDiscriptions[7]);
		}
	}
}
