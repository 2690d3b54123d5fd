/*
 * On enable, places the object 20% of the way from the camera toward its parent at the default
 * pomeraj of -0.2, facing the camera.
 */
using UnityEngine;

public class PostaviXNaDaljinu : MonoBehaviour {

	public float pomeraj=-0.2f;

	void  OnEnable () {

		Vector3 cam=Camera.main.transform.position;
		Vector3 parent=transform.parent.position;
		
		Vector3 pravac=cam-parent;
		
		transform.position=cam + pravac*pomeraj;
		transform.LookAt(cam);



	}

}
