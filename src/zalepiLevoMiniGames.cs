/*
 * When it starts, moves this object to the left screen edge of the camera on the object named
 * HudKamera, keeping its y and z.
 */
using UnityEngine;

public class zalepiLevoMiniGames : MonoBehaviour 
{

	
	Camera GlavnaKamera;
	float xPoz;
	// Use this for initialization
	void Start () {
		
		GlavnaKamera = GameObject.Find("HudKamera").GetComponent<Camera>();
		
		xPoz = GlavnaKamera.ScreenToWorldPoint(new Vector3(0,0,0)).x;
		
		transform.position = new Vector3(xPoz,transform.position.y,transform.position.z);
		
		
		
	}
		
	}
