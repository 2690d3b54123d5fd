/*
 * Localizes a set of UI Text elements from an XML resource chosen by the saved jezik preference.
 * Start collects one Text transform per child, taken from each child's third child, and applies
 * the language only if its resource exists. OnEnable reapplies the language when the saved value
 * has changed since then. PromeniJezik picks a font, writes one XML entry plus a running number
 * into each text, and reshapes the text for Arabic. The Z and X keys cycle the language in Update.
 */
using UnityEngine;
using UnityEngine.UI;
using Malee;
using System;
using System.Xml;
using ArabicSupport;

public class LokalizujDane : MonoBehaviour {

	public Font StandardFont;
	public Font thaiFont;
	public Font ParamecFont;


	public Material StandardFontMat;
	public Material ThaiMat;
	public Material ParamecMat;


	int brojPom;
    [Malee.Reorderable]
    public TextElementList texts;
	TextAsset aset;
	bool prviPut;
	bool proveriLokalizaciju;
	/// <summary>
	/// These names serve both as resource file names under pathToLocalizationFile and as values of
	/// the jezik preference.
	/// </summary>
	private string[] ImenaLok = new string[] {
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
		"Rumunski"
		};	

	private string trenutniJezik = string.Empty;

	static string pathToLocalizationFile = "Lokalizacija/Interfejs/";
	void Update() {
		if (Input.GetKeyUp(KeyCode.Z)) { //Desna
			brojPom++;
			// Wraps around: from index 25, Z goes to 0, and from 0, X goes to 25. brojPom starts
			// at 0 whatever the saved language is.
			if (brojPom>((ImenaLok.Length)-1)) {
				brojPom = 0;
			}
			PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
			PromeniJezik();
		}
		else if (Input.GetKeyUp(KeyCode.X)) { //leva
			brojPom--;
			if (brojPom<0) {
				brojPom = ImenaLok.Length-1;
			}
			PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
			PromeniJezik();
		}
	}

	void ProveriLokalizaciju() {
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		// Resources.Load returns null when no asset exists at that path, which leaves the flag
		// false and disables applying.
		if (Resources.Load(pathToLocalizationFile + jezik) != null) proveriLokalizaciju = true;
	}

	void Start () {
		for (int i = 0; i < transform.childCount; i ++) {
			Texts noviText = new Texts();
			noviText.textScale = 1;
			noviText.textTransform = transform.GetChild(i).GetChild(2);
			texts.Add(noviText);
		}


		ProveriLokalizaciju();
		if (proveriLokalizaciju) {
			PromeniJezik();
			trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
			prviPut = true;
		}

	}

	void OnEnable () {
		if (proveriLokalizaciju) {
			// prviPut is set only after Start has applied a language, so an enable before that
			// does nothing.
			if (trenutniJezik != PlayerPrefs.GetString("jezik", "Engleski") && prviPut) {
				PromeniJezik();
				trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
			}
		}
	}

	public void PromeniJezik() {
		

		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		aset = Resources.Load(pathToLocalizationFile+jezik) as TextAsset;
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(aset.ToString());
		XmlNode velika_lista = doc.FirstChild;
		string[] kljucevi = new string[doc.FirstChild.ChildNodes.Count];

		if (jezik == "Tajlandski") {
			PromeniFontZaTai();
		} else if (ProveriJezikZaFont(jezik)) {
			VratiSpecijalniFont();
		} else if (jezik != "Tajlandski") {
			VartiObicanFont();
		}

        string staraRec;

        // Index 188 is a fixed position under the root's first node. Every text gets that word
        // followed by its 1-based position, so the third text becomes the word plus 3.
        staraRec = velika_lista.ChildNodes[188].InnerText;


        for (int i = 0; i < texts.Length; i++) {
			texts[i].textTransform.GetComponent<Text>().text = staraRec + (i + 1).ToString();
		}
		// Arabic reshaping must run after the texts are written, because it rewrites the strings
		// already assigned.
		if (jezik == "Arapski") {
			SrediArapskiObicni();
		}
	}

	void VratiSpecijalniFont() {
		for (int i = 0; i < texts.Length; i++) {
			texts[i].textTransform.GetComponent<Text>().font = ParamecFont;
		}

	}

	void PromeniFontZaTai() {
		for (int i = 0; i < texts.Length; i++) {
			texts[i].textTransform.GetComponent<Text>().font = thaiFont;
		}
	}

	void VartiObicanFont() {
		for (int i = 0; i < texts.Length; i++) {
			texts[i].textTransform.GetComponent<Text>().font = StandardFont;
		}
	}

	void SrediArapskiObicni() {
		for (int i = 0; i < texts.Length; i++) {
			texts[i].textTransform.GetComponent<Text>().text = ArabicFixer.Fix(texts[i].textTransform.GetComponent<Text>().text);
		}
	}

	bool ProveriJezikZaFont(string trenutni) {
		if (trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni == "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski") {
			return false;
		}
		return true;
	}

	#region Podesavanje Lokalizacije

	[System.Serializable]
	public class TextElementList : ReorderableArray<Texts>
	{}

    [System.Serializable]
    public class Texts {
        public Transform textTransform;
        public int xmlIndex;
        public string description = string.Empty;
        public float textScale = 1.0f;
    }
    #endregion
}
