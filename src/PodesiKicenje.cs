using UnityEngine;

public class PodesiKicenje : MonoBehaviour {
	public GameObject scene2d;
	public GameObject celaScena;
	public GameObject sounds;

	// Use this for initialization
	void Start () {
		// The statics are set before celaScena is activated, so scripts under it find them ready.
		Scene2dController.scene2DController=scene2d.GetComponent<Scene2dController>();
		SoundController.soundController=sounds.GetComponent<SoundController>();

		celaScena.SetActive(true);


	}
	
	// Update is called once per frame
	void Update () {


	}
}
