/*
 * Modal screen with two buttons, driven by the mouse through HudCamera: a press records the name
 * of the object under the pointer and plays its pressed animation, and a release on that same
 * object runs the click, so dragging off a button cancels it. Escape, "xDugme" and "OkDugme" all
 * play sound 0 and hand control back through UpaliCeluScenu. "OkDugme" also sends "RateUS" to the
 * "Komunikacija" object before that.
 */
using UnityEngine;

public class ForcedUpdateScreen : MonoBehaviour
{
	public static ForcedUpdateScreen forcedUpdateScreen;
	public Camera HudCamera;
	public SoundControllerForcedUpdate soundControllerForcedUpdate;

	private string rez2dKamera;
	
	void Start()
	{
	}
	
	private void OnEnable()
	{
		soundControllerForcedUpdate.PustiZvuk(0);
	}
	
	string pom = string.Empty;
	
	void Update ()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			soundControllerForcedUpdate.PustiZvuk(0);
            SceneMainController.sceneMainController.UpaliCeluScenu();
		}
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rez2d = RaycastFunct2DCamera(Input.mousePosition);
			// A click fires only when press and release hit the same name. If both miss, both
			// names are empty and KlikNa2DObjekat receives "", which matches no button.
			if(rez2dKamera == rez2d)
			{
				KlikNa2DObjekat(rez2d);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "xDugme")
		{
			soundControllerForcedUpdate.PustiZvuk(0);
			SceneMainController.sceneMainController.UpaliCeluScenu();
		}
		else if(imeObjekta == "OkDugme")
		{
			soundControllerForcedUpdate.PustiZvuk(0);
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "RateUS");
            }
            SceneMainController.sceneMainController.UpaliCeluScenu();
        }
	}
	
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		// Uses 3D physics with a range of 30, so buttons need 3D colliders to be hit. A miss
		// returns string.Empty.
		if(Physics.Raycast(ray, out hit, 30)){
			return hit.transform.name;
		}
		else
			return string.Empty;
	}
}
