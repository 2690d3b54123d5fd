using UnityEngine;

public class CetkicaAnimatorScript : MonoBehaviour {

	public static CetkicaAnimatorScript cetkicaAnimatorScript;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
