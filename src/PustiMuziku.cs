/*
 * Cycles music on one AudioSource: each PustiSledecu advances the track, and after track 4 it goes
 * to -1, which stops playback and shows the music-off icon.
 */
using UnityEngine;

public class PustiMuziku : MonoBehaviour {

	public AudioClip[] muzika;

	 int kojaPesma;

	public GameObject MusicOffIcon;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void PustiSledecu(){
		kojaPesma++;

		// Because kojaPesma starts at 0, the first call plays track 1; track 0 comes only after
		// the off step.
		if(kojaPesma==5){
			kojaPesma=-1;
		}
		PustiMuzickuNumeru(kojaPesma);
	}

	public void PustiMuzickuNumeru(int koja){
		GetComponent<AudioSource>().Stop();

		if(koja==-1){
			MusicOffIcon.SetActive(true); 
			return;
		}else{
			MusicOffIcon.SetActive(false);
		}

		GetComponent<AudioSource>().clip=muzika[koja];
		GetComponent<AudioSource>().Play();
	}
}
