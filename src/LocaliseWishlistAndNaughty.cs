/*
 * Localizes a configured list of 3D TextMesh and UI Text elements when PromeniJezik is called. It
 * reads the language name stored in PlayerPrefs and loads the XML asset of that name from
 * Resources. For each entry it picks a font by language group, plus a material for TextMesh.
 * Unless the entry changes only the font, it sets the text from the XML node at the entry's index.
 * Unless the entry is marked not to scale, it also sets a uniform scale from that node. Arabic
 * strings go through ArabicFixer before display.
 */
using UnityEngine;
using System.Xml;
using System;
using System.Diagnostics;
using UnityEngine.UI;

public class LocaliseWishlistAndNaughty : MonoBehaviour {
	public static LocaliseWishlistAndNaughty localiseWishlistAndNaughty;
	

	/// <summary>
	/// One localized element; either a TextMesh or a UI Text is set, and the TextMesh wins when
	/// both are.
	/// </summary>
	[System.Serializable]
	public class XmlTextMeshElement
	{
		public TextMesh textMesh;
		/// <summary>
		/// Position among the XML root's child nodes, so reordering the XML children changes which
		/// text each element shows.
		/// </summary>
		public int indexInXML;
		public UnityEngine.UI.Text UIText;
		/// <summary>
		/// When true, only the font (and material for TextMesh) is swapped; text and scale are left
		/// as they are.
		/// </summary>
		public bool chnageOnlyFontMaterial;
		/// <summary>
		/// When true, text is set but the transform scale is left untouched.
		/// </summary>
		public bool dontScale;
	}
	
	public XmlTextMeshElement[] listaTextova;
	
	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	public Font taiFont;
	public Material taiMaterijal;
	public Font istocnjackiFont;
	public Material istocnjackiMaterijal;

	
	private string[] ImenaLok= {"Engleski", "Francuski", "Spanski", "Ruski" , "Portugalski", "Nemacki", "Arapski", "Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski","Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};
	
	private TextAsset aset;
	
	private int brojPom;

	void OnEnable()
	{
	}
	public void PromeniJezik()
	{
		string jezikIzFajla = PlayerPrefs.GetString("jezik", "Engleski");

		UnityEngine.Debug.Log ("*************************** Jezik je *************************** " + jezikIzFajla);

		float brojPomFont = 1.0f;
		Vector3 scaleVector = new Vector3 (1.0f,1.0f,1.0f);
		// The stored language name is used directly as the asset name; if no asset matches, aset
		// is null and aset.ToString() throws.
		aset=(TextAsset)Resources.Load("Lokalizacija/DearSanta/"+jezikIzFajla); 
		
		XmlDocument xml = new XmlDocument();
		
		xml.LoadXml(aset.ToString());
		XmlNode raiz = xml.FirstChild; //xml
		
		
		for (int i = 0; i < listaTextova.Length; i++)
		{
			XmlTextMeshElement textMesh=listaTextova[i];
			
			// Entries with neither a TextMesh nor a UI Text fall through to the empty else and are
			// skipped.
			if (textMesh.textMesh != null)
			{
				// Thai gets its own font, the six languages listed next share a second font, and
				// every other language uses the regular one.
				if (jezikIzFajla =="Tajlandski")
				{
					textMesh.textMesh.font = taiFont;
					textMesh.textMesh.GetComponent<Renderer>().material = taiMaterijal;
				}
				else if (jezikIzFajla == "Ruski" || jezikIzFajla == "Arapski" || jezikIzFajla =="Kineski" ||jezikIzFajla =="Japanski" ||jezikIzFajla =="Koreanski" || jezikIzFajla == "Vijetnamski")
				{
					textMesh.textMesh.font = istocnjackiFont;
					textMesh.textMesh.GetComponent<Renderer>().material = istocnjackiMaterijal;
				}
				else
				{
					textMesh.textMesh.font = ObicanFont;
					textMesh.textMesh.GetComponent<Renderer>().material = ObicanFontMaterijal;	
				}
				
				if (textMesh.chnageOnlyFontMaterial)
					continue;
				
				
				if (jezikIzFajla == "Arapski")
				{
					// Arabic strings are passed through ArabicFixer before being shown.
					textMesh.textMesh.text = ArabicSupport.ArabicFixer.Fix(raiz.ChildNodes[textMesh.indexInXML].InnerText);
				}
				else
				{
					textMesh.textMesh.text = raiz.ChildNodes[textMesh.indexInXML].InnerText;	
				}

				if (textMesh.dontScale)
					continue;

				// The entry's first attribute is a uniform scale, parsed with the invariant culture;
				// 0.8 draws at 80%. A missing attribute or node throws, leaving later entries
				// unchanged.
				brojPomFont = float.Parse(raiz.ChildNodes[textMesh.indexInXML].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
				scaleVector.x = brojPomFont;
				scaleVector.y = brojPomFont;
				scaleVector.z = brojPomFont;				
				textMesh.textMesh.transform.localScale = scaleVector;
			}
			else if (textMesh.UIText != null)
			{
				if (jezikIzFajla =="Tajlandski")
				{
					// UI Text entries get only a font swap; no material is assigned here.
					textMesh.UIText.font = taiFont;			
				}
				else if (jezikIzFajla == "Ruski" || jezikIzFajla == "Arapski" || jezikIzFajla =="Kineski" || jezikIzFajla =="Japanski" || jezikIzFajla =="Koreanski" || jezikIzFajla == "Vijetnamski")
				{
					textMesh.UIText.font = istocnjackiFont;

				}
				else
				{
					textMesh.UIText.font = ObicanFont;
				}
				
				if (textMesh.chnageOnlyFontMaterial)
					continue;


				if (jezikIzFajla == "Arapski")
				{
					textMesh.UIText.text = ArabicSupport.ArabicFixer.Fix(raiz.ChildNodes[textMesh.indexInXML].InnerText);
				}
				else
				{
					textMesh.UIText.text = raiz.ChildNodes[textMesh.indexInXML].InnerText;	
				}
				
				if (textMesh.dontScale)
					continue;

				// Same invariant-culture scale rule as the TextMesh branch, applied to the UI
				// element's transform.
				brojPomFont = float.Parse(raiz.ChildNodes[textMesh.indexInXML].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
				scaleVector.x = brojPomFont;
				scaleVector.y = brojPomFont;
				scaleVector.z = brojPomFont;				
				textMesh.UIText.transform.localScale = scaleVector;
			}
			else
			{
				
			}
			
		}

	}
}
