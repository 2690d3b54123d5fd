using UnityEngine;

/// <summary>
/// It has no behaviour beyond the static itemsController field.
/// </summary>
public class ItemsController : MonoBehaviour {

    public static ItemsController itemsController;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
