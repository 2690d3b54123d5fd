/*
 * Shows this tutorial screen only while the "TutorijalTapTheColor" PlayerPrefs key is absent and
 * then stores it; later runs, or any tap release, swap to the main screen.
 */
using UnityEngine;

public class PodesiNaPocetkuTapTheColor : MonoBehaviour {

	public GameObject glavniEkran;

	void Start(){
		if(!PlayerPrefs.HasKey("TutorijalTapTheColor")){
			PlayerPrefs.SetString("TutorijalTapTheColor","sss");
		}else{
			gameObject.SetActive (false);
			glavniEkran.SetActive (true);
		}
	}

	void Update(){
		if(Input.GetMouseButtonUp(0)){
			gameObject.SetActive (false);
			glavniEkran.SetActive(true);
		}
	}
}
