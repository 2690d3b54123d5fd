/*
 * Localizes a fixed set of TextMesh labels from XML text assets under
 * Resources/Lokalizacija/MiniIgrice. The asset is named by the "jezik" PlayerPrefs value, which
 * defaults to "Engleski". PromeniJezik runs at Start: it picks one of three font and material
 * pairs, copies each mapped XML child's text into its label, scales the label by that node's first
 * attribute and reshapes "Arapski" text last. The Z and X keys cycle the language list, save the
 * choice and reapply it.
 */
using UnityEngine;

using System.Xml;

//Smash SpikerZombie
public class xmlParserSmash : MonoBehaviour {
	
	public Font specijalniFont;
	public Material specijalniFontMaterijal;
	//Ovaj ide kad radis sa hebrejskim, arapskim, tai, japanski, kineski, koreanski, rusi...
	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal;
	public TextMesh[] Tekstovi;

	private TextAsset aset;

	/// <summary>
	/// Label i reads XML child brojkeZaTekstove[i], so Tekstovi[7] reads child 68; the array needs
	/// at least as many entries as Tekstovi.
	/// </summary>
	private int[] brojkeZaTekstove = new int[] {
		4,5,6,0,1,2,3,68,27,54,70,71,28
	};

	private string[] ImenaLok = new string[] { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski" };
	/// <summary>
	/// Index used only by Z/X cycling; it starts at 0 regardless of the saved language.
	/// </summary>
	private int brojPom;

void Update () {
		if (Input.GetKeyUp(KeyCode.Z))
       	{
            	brojPom++;
            	// Wraps past either end, so Z on the last name returns to "Engleski" and X on the
            	// first goes to the last.
            	if (brojPom > ImenaLok.Length - 1)
           	 	{
                	brojPom = 0;
            	}
            	PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            	PromeniJezik();
        }
        else if (Input.GetKeyUp(KeyCode.X))
       	{
            	brojPom--;
           		if (brojPom < 0)
            	{
                	brojPom = ImenaLok.Length - 1;
            	}
            	PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            	PromeniJezik();
        }
}

	void Start(){
			PromeniJezik();

	}

	bool ProveriJezikZaFont(string trenutni){

		// These six languages get ObicanFont and the rest get specijalniFont.
		if (trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni == "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski") {
			return false;
		}
		return true;

	}

	public void PromeniJezik () {
		string trenutni = PlayerPrefs.GetString("jezik", "Engleski");
		Debug.Log("Jezik je " + trenutni);
		float grafanje = 1.0f;

		Vector3 skej = new Vector3(1.0f,1.0f,1.0f);
		aset = Resources.Load("Lokalizacija/MiniIgrice/"+ trenutni) as TextAsset;
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(aset.ToString());
		XmlNode node = doc.FirstChild;

		//Vrati specijalni font 
		if (trenutni == "Tajlandski") {
			PromeniFontZaTai();
		} else if (ProveriJezikZaFont(trenutni)) {
			VratiSpecijalniFont();
		} else if(trenutni != "Tajlandski"){
			VartiObicanFont();
		}

		for(int i=0;i<Tekstovi.Length;i++){
			Tekstovi[i].text = node.ChildNodes[brojkeZaTekstove[i]].InnerText;
			//Sredjuje skej
			grafanje = float.Parse(node.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
			skej.x = grafanje;
			skej.y = grafanje;
			skej.z = grafanje;
			Tekstovi[i].transform.localScale = skej;
		}

		//Ovo se radi skroz na kraju...
		if(trenutni == "Arapski"){
			SrediArapskiObicni();
		}

	}
				//Tai
	void PromeniFontZaTai () {
		for(int i=0;i<Tekstovi.Length;i++){
			Tekstovi[i].font = taiFont;
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
		}
	}

	void VartiObicanFont(){
		for(int i=0;i<Tekstovi.Length;i++){
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
		}
	}

	void VratiSpecijalniFont(){
				for(int i=0;i<Tekstovi.Length;i++){
					Tekstovi[i].font =  specijalniFont;
					Tekstovi[i].GetComponent<Renderer>().material = specijalniFontMaterijal;
				}
	}

	void SrediArapskiObicni(){
		for(int i=0;i<Tekstovi.Length;i++){
			Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
		}
	}

}
