/*
 * When it starts, moves this object to the right screen edge (Screen.width) of the camera on the
 * object named HudKamera, keeping its y and z.
 */
using UnityEngine;

public class zalepiDesnoMiniGames : MonoBehaviour 
{

	Camera GlavnaKameran;
	float xPoz;
	// Use this for initialization
	void Start () {
		
		GlavnaKameran = GameObject.Find("HudKamera").GetComponent<Camera>();

        xPoz = GlavnaKameran.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;

		transform.position = new Vector3(xPoz,transform.position.y,transform.position.z);
		
	}
	

}
