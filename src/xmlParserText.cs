/*
 * Looks up localized strings by position. Each method reads the language under "jezik" (default
 * "Engleski") and loads the TextAsset of that name from one of four Resources folders. It then
 * parses the file as XML and takes the root's child at index arg. Nothing is cached, so every call
 * reloads and reparses the file and overwrites aset. The text methods pass Arabic text through
 * ArabicFixer.
 */
using UnityEngine;
using System.Xml; // System.Xml.dll is needed!

public class xmlParserText : MonoBehaviour {
	private TextAsset aset;
	static string pathToLocalizationFile="Lokalizacija/Interfejs/";
	static string pathToLocalizationFile2="Lokalizacija/Items/";
	static string pathToLocalizationFile3="Lokalizacija/Misije/";
	static string pathToLocalizationFile4="Lokalizacija/DearSanta/";
	public float VratiVelicinu(int arg){
		float velicinaMel=1;
		
		string trenutniJezik=PlayerPrefs.GetString("jezik","Engleski");
		
		
		aset=(TextAsset)Resources.Load(pathToLocalizationFile+trenutniJezik);
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(aset.ToString());
		
		XmlNode root = doc.FirstChild;
		
		// The node's first attribute is parsed with the invariant culture, so "1.5" reads as 1.5
		// even where the device locale uses a decimal comma; the node text is only logged.
		velicinaMel=System.Single.Parse(root.ChildNodes[arg].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		string tekst=root.ChildNodes[arg].InnerText;
		
		
		Debug.Log("Tekst je "+tekst);
		
		return velicinaMel;
	}
	
	public string VratiMiTekst(int arg){
		float velicinaMel=1;
		
		string trenutniJezik=PlayerPrefs.GetString("jezik","Engleski");
		
		
		aset=(TextAsset)Resources.Load(pathToLocalizationFile+trenutniJezik);
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(aset.ToString());
		
		XmlNode root = doc.FirstChild;
		
		string tekst=root.ChildNodes[arg].InnerText;

		if(trenutniJezik=="Arapski"){
					tekst= ArabicSupport.ArabicFixer.Fix(tekst);
				}
		
		return tekst;
	}
	
		
		
		/// <summary>
		/// Reads from the Items folder; otherwise the same lookup as VratiMiTekst.
		/// </summary>
		public string VratiMiTekstItems(int arg){
				
				
				string trenutniJezik=PlayerPrefs.GetString("jezik","Engleski");
				
				aset=(TextAsset)Resources.Load(pathToLocalizationFile2+trenutniJezik);
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(aset.ToString());
				
				XmlNode root = doc.FirstChild;
				
				string tekst=root.ChildNodes[arg].InnerText;
				if(trenutniJezik=="Arapski"){
					tekst= ArabicSupport.ArabicFixer.Fix(tekst);
				}
				
		return tekst;
		
	}
	
	public string VratiMiTekstMisije(int arg){
		
		
		string trenutniJezik=PlayerPrefs.GetString("jezik","Engleski");
			
			aset=(TextAsset)Resources.Load(pathToLocalizationFile3+trenutniJezik);
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(aset.ToString());
			
			XmlNode root = doc.FirstChild;
			
			string tekst=root.ChildNodes[arg].InnerText;
			if(trenutniJezik=="Arapski"){
				tekst= ArabicSupport.ArabicFixer.Fix(tekst);
			}
			
			return tekst;
			
		}
		/// <summary>
		/// Same lookup as VratiMiTekstMisije, but after the Arabic fix each "\n" becomes a space,
		/// so the title fits the one-line row label that DodajDugme fills.
		/// </summary>
		public string VratiMiTekstMisijeBezEntera(int arg){
			
			
			string trenutniJezik=PlayerPrefs.GetString("jezik","Engleski");
			
			aset=(TextAsset)Resources.Load(pathToLocalizationFile3+trenutniJezik);
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(aset.ToString());
			
			XmlNode root = doc.FirstChild;
			
			string tekst=root.ChildNodes[arg].InnerText;
			if(trenutniJezik=="Arapski"){
				tekst= ArabicSupport.ArabicFixer.Fix(tekst);
			}
			tekst=tekst.Replace("\n"," ");
			
			return tekst;
			
		}

		public string VratiMiTekstPitanjeZaNaughty(int arg){
			
			
			string trenutniJezik=PlayerPrefs.GetString("jezik","Engleski");
			
			aset=(TextAsset)Resources.Load(pathToLocalizationFile4+trenutniJezik);
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(aset.ToString());
			
			XmlNode root = doc.FirstChild;
			
			string tekst=root.ChildNodes[arg].InnerText;
			if(trenutniJezik=="Arapski"){
				tekst= ArabicSupport.ArabicFixer.Fix(tekst);
			}
			
			return tekst;
			
		}
		
		
	}
