using UnityEngine;

/// <summary>
/// Holds scene references to the loader objects. It has no behaviour of its own.
/// </summary>
public class LoaderController : MonoBehaviour {
	public static LoaderController loaderController;

	public GameObject LoaderBojanke;
	public GameObject LoaderKupanje;
	public GameObject LoaderPranjeZuba;
	public GameObject LoaderPovecavanje;
	public GameObject LoaderJelka;
	
	public GameObject LoaderTutorijal;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
