using UnityEngine;

public class ChangeDressUpItemController : MonoBehaviour {

	public static ChangeDressUpItemController changeDressUpItemController;
	public GameObject musiceDressUp;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
