/*
 * Fills one mission row. DodajDugme calls these setters to write the name, progress text, reward
 * count, bar fill and labels, to pick fonts by the language stored under "jezik", and to rename
 * the collect button.
 */
using UnityEngine;
using UnityEngine.UI;

public class PodesiDugmeZaMisije : MonoBehaviour {

	public GameObject grafikaNijeUzetaNagrada;
	public GameObject grafikaUzetaNagrada;
	public Image loaderBar;
	public Text imeMisije2TXT;
	public Text loaderOdnos2TXT;
	public Text brojDijamanataTXT;
	public Text brojDijamanata4TXT;
	public GameObject collectDugme;
	public Text rewardTXT;
	public Text collectTXT;


	public Font specijalniFont;
	public Material specijalniFontMaterijal;
	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	public Font taiFont;
	public Material taiMaterijal;

	void OnEnable () {


	}

	public void PodesiGrafiku(bool arg){
		grafikaNijeUzetaNagrada.SetActive(arg);
		grafikaUzetaNagrada.SetActive(!arg);
	}

	public void PodesiLoaderBar(float arg){

		loaderBar.fillAmount=arg;
	}
	public void PodesiImeMisije(string text){
		
		string trenutniJezik=PlayerPrefs.GetString ("jezik","Engleski");
		// Thai uses taiFont, the six languages in ProveriJezikZaFont get ObicanFont, and every
		// other language, including the default "Engleski", gets specijalniFont.
		if(trenutniJezik=="Tajlandski"){
			imeMisije2TXT.font=taiFont;
		}else if(ProveriJezikZaFont(trenutniJezik)){
			imeMisije2TXT.font=specijalniFont;
		}else{
			imeMisije2TXT.font=ObicanFont;
		}
		imeMisije2TXT.text=text.ToString();
	}

	public void PodesiCollectDugme(string imeDugmeta){
		 
		// MisijaEkran's raycast returns this name and parses the index after the "CollectDugme"
		// prefix, so the name must keep that form.
		collectDugme.name=imeDugmeta.ToString();

	}

	public void PodesiLoaderOdnosTekst(string text){
		
		loaderOdnos2TXT.text=text.ToString();
	}


	public void PodesiBrojDijamanataZaOsvajanje(string text){
		
		// Both reward labels get the same text, so "25" becomes "x25".
		brojDijamanataTXT.text="x"+text.ToString();
		brojDijamanata4TXT.text="x"+text.ToString();
	}

	public void LokalizujRewardICollect(string reward,string collect){
			string trenutniJezik=PlayerPrefs.GetString ("jezik","Engleski");
			if(trenutniJezik=="Tajlandski"){
				rewardTXT.font=taiFont;
				collectTXT.font=taiFont;
			}else if(ProveriJezikZaFont(trenutniJezik)){
				rewardTXT.font=specijalniFont;
				collectTXT.font=specijalniFont;
			}else{
				rewardTXT.font=ObicanFont;
				collectTXT.font=ObicanFont;
			}


		rewardTXT.text=reward;
		collectTXT.text=collect;

	}
	/// <summary>
	/// Returns false for exactly these six languages, which then use the ordinary font.
	/// </summary>
	bool ProveriJezikZaFont(string trenutni){
		if(trenutni=="Arapski"||trenutni=="Japanski"||trenutni=="Kineski"||trenutni=="Koreanski"||trenutni=="Ruski"||trenutni=="Vijetnamski"){
			return false;
		}else{
			return true;
		}
	}
}
