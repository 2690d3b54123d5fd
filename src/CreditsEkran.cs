/*
 * Drives the credits screen: Escape, or a matched press and release on xDugmeCredits, returns to
 * the UpaliLeagalandSupport screen. The exception is when Komunikacija.Chartboost is set, in which
 * case Escape only sends SkloniChartboost. Buttons are hit-tested with a raycast from the HUD
 * camera and show a pressed animation between press and release.
 */
using UnityEngine;

public class CreditsEkran : MonoBehaviour
{

	/// <summary>
	/// Null until the first press, and the raycast never returns null, so a release before any
	/// press cannot count as a click.
	/// </summary>
	string rez2dKamera;
	private string pom = string.Empty;

	// Use this for initialization
	void Start ()
    {
	
	}


	// Update is called once per frame
	void Update () 
    {

		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Komunikacija.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null){ GameObject.Find("Komunikacija").SendMessage("SkloniChartboost"); }
			}
			else
            {
                ScreenFlowController.screenFlowController.UpaliLeagalandSupport();
            }
		}


		if (Input.GetMouseButtonDown(0)) 
		{
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		} 
		
		else if (Input.GetMouseButtonUp(0)) 
		{
            string res2dKameraU = RaycastFunct2DCamera(Input.mousePosition);

            // Only a release over the same object as the press counts as a click.
            if (rez2dKamera == res2dKameraU) 
			{
                KlikNa2DObjekat(res2dKameraU);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}

	}



    private void KlikNa2DObjekat(string imeObjekta)
    {
        // Every other name, including an empty miss, is ignored, so the sound plays only for this
        // button.
        if (imeObjekta == "xDugmeCredits")
        {
            SoundController.soundController.PustiZvuk(0); //dugme
            ScreenFlowController.screenFlowController.UpaliLeagalandSupport();
        }
    }


    /// <summary>
    /// An on value of 0 stores the pressed name in pom and sets dugmePritisnuto; any other value
    /// clears it on the object named in pom.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {

        if (on == 0)
        {
            pom = arg;
          
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }

        else
        {
           
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
            
        }
    }

	  string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;

        Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast (ray, out hit, 30)) 
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
}
