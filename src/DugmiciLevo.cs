/*
 * Moves this object onto the HUD camera's left screen edge when it starts, keeping its own y and
 * z.
 */
using UnityEngine;

public class DugmiciLevo : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		float xpoz = HUDCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;

		transform.position = new Vector3(xpoz,transform.position.y,transform.position.z);
	
	}	

	public Camera HUDCamera;


}
