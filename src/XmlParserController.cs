/*
 * Localizes interface text for the language name saved under the "jezik" PlayerPrefs key.
 * PromeniJezik runs on enable and on Z/X key presses. It rebuilds the item-name dictionary, loads
 * the interface XML for that language, and walks every element of listaZaPrevodjenje. For each
 * element it picks a font by language group, then sets the text and a uniform scale from the XML
 * node at indexInXML. Arabic text passes through ArabicFixer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;
using ArabicSupport;
using UnityEngine.UI;

public class XmlParserController : MonoBehaviour {

	[Serializable]
	public class XmlTextMeshElement{
		public TextMesh textMesh;
		public int indexInXML;
		public Text UIText;
		/// <summary>
		/// When true, only the font (and material, for TextMesh) changes; text and scale are left
		/// as they are.
		/// </summary>
		public bool chnageOnlyFontMaterial = false;
	}


	/// <summary>
	/// A localized string paired with the scale to apply to the text that shows it.
	/// </summary>
	public class ItemLocalizationObject{
		public String stringValue;
		public float velicina;

		public ItemLocalizationObject(String stringValue, float velicina){
			this.stringValue = stringValue;
			this.velicina = velicina;
		}
	}







	public TextMeshGroupLocalization[] listaZaPrevodjenje;

	/// <summary>
	/// Keyed by the second attribute of each item node and rebuilt on every PromeniJezik call.
	/// </summary>
	public Dictionary<String,ItemLocalizationObject> itemsLocalizationDictionary;


	public static XmlParserController xmlParserController;

	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	//Tajlandski
	public Font taiFont;
	public Material taiMaterijal;

	//Istocnjacki
	public Font istocnjackiFont;
	public Material istocnjackiMaterijal;



	private TextAsset aset;



	/// <summary>
	/// These names double as resource file names and as the values PromeniJezik compares against.
	/// </summary>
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
	/// Index into ImenaLok used for key cycling. It starts at 0 regardless of the saved language.
	/// </summary>
	private int brojPom;

	private void Update()
	{

		// Z steps forward and X steps back through ImenaLok, wrapping at both ends (X at index 0
		// goes to the last name). The choice is saved, then reapplied.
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
		this.PromeniJezik();
	}

	public void PromeniJezik()
	{
		// Passes the language change on to that controller when an instance exists.
		if(LocaliseWishlistAndNaughty.localiseWishlistAndNaughty != null){
			LocaliseWishlistAndNaughty.localiseWishlistAndNaughty.PromeniJezik ();
		}

		// Rebuilds the item dictionary first, from the same saved language that the interface
		// texts use.
		InsertValuesInDictionary ();


		string @string = PlayerPrefs.GetString("jezik", "Engleski");
		Debug.Log ("*************************** Jezik je *************************** " + @string);
		float velicina = 1f;
		Vector3 velicinaTeksta = new Vector3 (1f, 1f, 1f);
		// The path is Lokalizacija/Interfejs/<language>. If no asset has that name, Resources.Load
		// returns null and the next line throws.
		this.aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + @string);
		XmlDocument xmlDocument = new XmlDocument(); 
		xmlDocument.LoadXml(this.aset.ToString());
		// Nodes under the root element are addressed by position, so node order in the XML must
		// match each indexInXML.
		XmlNode firstChild = xmlDocument.FirstChild;

		for (int j = 0; j < listaZaPrevodjenje.Length; j++) {
			for (int i = 0; i < this.listaZaPrevodjenje[j].textMeshArray.Length; i++) {
				XmlTextMeshElement pom = this.listaZaPrevodjenje [j].textMeshArray [i];
				if (pom.textMesh != null) {
					// Thai gets its own font, the six listed languages share the istocnjacki font,
					// and every other language uses the ordinary one. The UIText branch below uses
					// the same grouping.
					if (@string == "Tajlandski") {
						pom.textMesh.font = this.taiFont;
						pom.textMesh.GetComponent<Renderer>().material = this.taiMaterijal;
					} else if (@string == "Ruski" || @string == "Arapski" || @string == "Kineski" || @string == "Japanski"
				           || @string == "Koreanski" || @string == "Vijetnamski") {
						pom.textMesh.font = this.istocnjackiFont;
						pom.textMesh.GetComponent<Renderer>().material = this.istocnjackiMaterijal;
					} else {
						pom.textMesh.font = this.ObicanFont;
						pom.textMesh.GetComponent<Renderer>().material = this.ObicanFontMaterijal;
					}

					// This skips text and scale for this element only.
					if (pom.chnageOnlyFontMaterial) {
						continue;
					}

					if (@string == "Arapski") {
						pom.textMesh.text = ArabicFixer.Fix (firstChild.ChildNodes [pom.indexInXML].InnerText);
					} else {
						pom.textMesh.text = firstChild.ChildNodes [pom.indexInXML].InnerText;
					}

					// The node's first attribute holds the scale, parsed with the invariant
					// culture. A value of 0.8 gives localScale (0.8, 0.8, 0.8).
					velicina = float.Parse (firstChild.ChildNodes [pom.indexInXML].Attributes [0].Value.ToString (), CultureInfo.InvariantCulture);


					velicinaTeksta.x = velicina;
					velicinaTeksta.y = velicina;
					velicinaTeksta.z = velicina;

					pom.textMesh.transform.localScale = velicinaTeksta;
				} else if (pom.UIText != null) {

					// UI Text elements get only a font here, no material.
					if (@string == "Tajlandski") {
						pom.UIText.font = this.taiFont;
					} else if (@string == "Ruski" || @string == "Arapski" || @string == "Kineski" || @string == "Japanski"
						|| @string == "Koreanski" || @string == "Vijetnamski") {
						pom.UIText.font = this.istocnjackiFont;
					} else {
						pom.UIText.font = this.ObicanFont;
					}

					if (pom.chnageOnlyFontMaterial) {
						continue;
					}

					if (@string == "Arapski") {
						pom.UIText.text = ArabicFixer.Fix (firstChild.ChildNodes [pom.indexInXML].InnerText);
					} else {
						pom.UIText.text = firstChild.ChildNodes [pom.indexInXML].InnerText;
					}

					velicina = float.Parse (firstChild.ChildNodes [pom.indexInXML].Attributes [0].Value.ToString (), CultureInfo.InvariantCulture);

					velicinaTeksta.x = velicina;
					velicinaTeksta.y = velicina;
					velicinaTeksta.z = velicina;

					pom.UIText.transform.localScale = velicinaTeksta;

				} else {
					continue;
				}
			}
		}

		//Setuj dan i mjesec rodjendana.

		if (MutualItems2DRoomsController.mutualItems2DRoomsController != null) {
			MutualItems2DRoomsController.mutualItems2DRoomsController.SetDateOfBirthAndSize ();
		}

	}



	/// <summary>
	/// When the key is absent, returns the id itself with scale 1, so an untranslated item shows
	/// its raw id.
	/// </summary>
	public ItemLocalizationObject VratiMiTekst(string item_id)
	{
		if(itemsLocalizationDictionary.ContainsKey(item_id)){
			ItemLocalizationObject locali = itemsLocalizationDictionary [item_id];
			return locali;
		}else{
			ItemLocalizationObject locali = new ItemLocalizationObject (item_id, 1);
			return locali;
		}
	}


	/// <summary>
	/// Reloads and reparses the interface XML on every call. arg is a node position, and the result
	/// carries that node's text (Arabic-fixed) and its first-attribute scale.
	/// </summary>
	public ItemLocalizationObject VratiMiTekst2(int arg)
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


		ItemLocalizationObject locali = new ItemLocalizationObject (brr , float.Parse(firstChild.ChildNodes[arg].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture));

		return locali;
	}



	/// <summary>
	/// In the item file, attribute 0 is the scale and attribute 1 is the id. Dictionary.Add throws
	/// if an id appears twice.
	/// </summary>
	public void InsertValuesInDictionary(){
		itemsLocalizationDictionary = new Dictionary<string, ItemLocalizationObject>();
		string @string = PlayerPrefs.GetString("jezik", "Engleski");

		// Item names come from Lokalizacija/ImenaItema, a separate resource from the interface
		// texts.
		this.aset = (TextAsset)Resources.Load("Lokalizacija/ImenaItema/" + @string);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(this.aset.ToString());
		XmlNode firstChild = xmlDocument.FirstChild;

		for (int i = 0; i < firstChild.ChildNodes.Count; i++) {
			ItemLocalizationObject locali;
			string stringPom;
			float velPom;

			String idEkspand = firstChild.ChildNodes [i].Attributes [1].Value.ToString ();
			stringPom = firstChild.ChildNodes [i].InnerText;

			if (@string == "Arapski") {
				stringPom = ArabicFixer.Fix (stringPom);
			}

			velPom = float.Parse (firstChild.ChildNodes[i].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);

			locali = new ItemLocalizationObject (stringPom, velPom);

			this.itemsLocalizationDictionary.Add (idEkspand, locali);




		}
	}
}
