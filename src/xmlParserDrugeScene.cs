/*
 * Localizes a fixed set of TextMesh objects for the language saved under "jezik". PromeniJezik
 * runs on enable and on Z/X key presses. It loads the interface XML for that language, sets the
 * font and material of every text by language group, then writes each text and scale from the node
 * whose position is listed in brojkeZaTekstove. For Arabic it finally rewrites the texts through
 * ArabicFixer. The other public methods reload the XML on every call and return one node's text or
 * scale.
 */
using System.Xml;
using UnityEngine;
using ArabicSupport;

public class xmlParserDrugeScene : MonoBehaviour {


	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	//Tajlandski
	public Font taiFont;
	public Material taiMaterijal;

	//Istocnjacki
	public Font istocnjackiFont;
	public Material istocnjackiMaterijal;


	/// <summary>
	/// Paired by index with brojkeZaTekstove. It needs at least that many entries, because every
	/// loop runs over brojkeZaTekstove.Length.
	/// </summary>
	public TextMesh[] Tekstovi;

	private TextAsset aset;


	/// <summary>
	/// XML node positions, one per entry in Tekstovi; both entries point at node 101.
	/// </summary>
	private int[] brojkeZaTekstove = new int[]{
		101,101
	};

	private string[] ImenaLok = new string[]{
		"Engleski",
		"Francuski",
		"Spanski",
		"Ruski",
		"Portugalski",
		"Nemacki",
		"Arapski",
		"Holandski",
		"Turski",
		"Danski",
		"Italijanski",
		"Vijetnamski",
		"Malezijski",
		"Indonezanski",
		"Tajlandski",
		"Poljski",
		"Srpski",
		"Hrvatski",
		"Kineski",
		"Norveski",
		"Svedski",
		"Japanski",
		"Ceski",
		"Koreanski",
		"Madjarski",
		"Rumunski",
	};

	/// <summary>
	/// Starts at 0, not at the saved language, so the first Z press always selects the second name.
	/// </summary>
	private int brojPom;


	private void Update()
	{

		// Z steps forward and X steps back through ImenaLok, wrapping at both ends. The choice is
		// saved, then reapplied.
		if (Input.GetKeyUp(KeyCode.Z)) {
			this.brojPom++;
			if (this.brojPom > this.ImenaLok.Length - 1) {
				this.brojPom = 0;
			}

			PlayerPrefs.SetString ("jezik", this.ImenaLok [this.brojPom]);
			PromeniJezik ();
		} else if(Input.GetKeyUp(KeyCode.X)) {
			this.brojPom--;
			if (this.brojPom < 0) {
				this.brojPom = this.ImenaLok.Length - 1;
			}

			PlayerPrefs.SetString ("jezik", this.ImenaLok [this.brojPom]);
			PromeniJezik ();
		}
	}

	private void OnEnable()
	{

		// Only logs the index of any entry equal to 125; nothing is changed.
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			if (brojkeZaTekstove [i] == 125) {
				Debug.Log ("Broje je: " + i);
			}
		}


		this.PromeniJezik();
	}


	public void PromeniJezik()
	{

		string @string = PlayerPrefs.GetString("jezik", "Engleski");
		Debug.Log ("*************************** Jezik je *************************** " + @string);
		float velicina = 1f;
		Vector3 velicinaTeksta = new Vector3 (1f, 1f, 1f);
		this.aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + @string);
		XmlDocument xmlDocument = new XmlDocument(); 
		xmlDocument.LoadXml(this.aset.ToString());
		XmlNode firstChild = xmlDocument.FirstChild;




		// The font comes first, then text and scale, then Arabic fixing over the texts just
		// written.
		if (@string == "Tajlandski") {
			PromeniFontZaTai ();
		} else if (@string == "Ruski" || @string == "Arapski" || @string == "Kineski" || @string == "Japanski"
		           || @string == "Koreanski" || @string == "Vijetnamski") {
			PromeniIstocnjackiFont ();
		} else {
			VartiObicanFont ();
		}


		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			// Nodes are read by position under the root element.
			Tekstovi [i].text = firstChild.ChildNodes [brojkeZaTekstove [i]].InnerText;

			// The first attribute is the scale, read with the invariant culture. "1.2" gives
			// localScale (1.2, 1.2, 1.2) on any device locale.
			velicina = float.Parse (firstChild.ChildNodes [brojkeZaTekstove [i]].Attributes [0].Value.ToString (), System.Globalization.CultureInfo.InvariantCulture);

			velicinaTeksta.x = velicina;
			velicinaTeksta.y = velicina;
			velicinaTeksta.z = velicina;

			Tekstovi [i].transform.localScale = velicinaTeksta;
		}

		// Runs after all texts are set, because SrediArapskiObicni rewrites each text in place.
		if (@string == "Arapski") {
			SrediArapskiObicni ();
		}

	}

	private void PromeniFontZaTai()
	{
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].font = this.taiFont;
			Tekstovi [i].GetComponent<Renderer> ().material = this.taiMaterijal;
		}
	}

	private void VartiObicanFont()
	{
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].font = this.ObicanFont;
			Tekstovi [i].GetComponent<Renderer> ().material = this.ObicanFontMaterijal;
		}
	}

	private void PromeniIstocnjackiFont()
	{
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].font = this.istocnjackiFont;
			Tekstovi [i].GetComponent<Renderer> ().material = this.istocnjackiMaterijal;
		}
	}

	private void SrediArapskiObicni()
	{
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].text = ArabicFixer.Fix (Tekstovi [i].text);
		}
	}



	/// <summary>
	/// The scale comes from the node at brojkeZaTekstove[arg], while the logged text comes from
	/// node arg itself. arg must be a valid index into brojkeZaTekstove.
	/// </summary>
	public float VratiVelicinu(int arg)
	{
		float velicina = 1f;
		string @string = PlayerPrefs.GetString("jezik", "Engleski");
		this.aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + @string);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(this.aset.ToString());
		XmlNode firstChild = xmlDocument.FirstChild;

	
		velicina = float.Parse(firstChild.ChildNodes[this.brojkeZaTekstove[arg]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);

		string brr = firstChild.ChildNodes[arg].InnerText;
		Debug.Log ("Tekst je " + brr);

		return velicina;
	}

	/// <summary>
	/// Reads node position arg from the ImenaItema file, whereas VratiMiTekst2 reads the Interfejs
	/// file. Both apply the Arabic fix.
	/// </summary>
	public string VratiMiTekst(int arg)
	{
		string @string = PlayerPrefs.GetString("jezik", "Engleski");

		this.aset = (TextAsset)Resources.Load("Lokalizacija/ImenaItema/" + @string);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(this.aset.ToString());
		XmlNode firstChild = xmlDocument.FirstChild;

		string brr = firstChild.ChildNodes[arg].InnerText;

		if (@string == "Arapski") {
			brr = ArabicFixer.Fix (brr);
		}

		return brr;
	}

	public string VratiMiTekst2(int arg)
	{
		string @string = PlayerPrefs.GetString("jezik", "Engleski");
		this.aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + @string);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(this.aset.ToString());
		XmlNode firstChild = xmlDocument.FirstChild;
		string brr = firstChild.ChildNodes[arg].InnerText;

		if (@string == "Arapski") {
			brr = ArabicFixer.Fix (brr);
		}

		return brr;
	}
}
