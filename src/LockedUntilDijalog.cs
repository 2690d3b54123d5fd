/*
 * Locked-content dialog with a close button and a "BuyNowDugme" that checks the coin balance
 * against novaCena through CoinsDiamondsController. Enabling it plays sound 68, sets the
 * active-dialog flag and calls PodesiSe, which has an empty body. A press and release on the same
 * raycast hit count as a click.
 */
using UnityEngine;

public class LockedUntilDijalog : MonoBehaviour
{
 	private string rez2dKamera;
	public TextMesh brojLevela;
	public TextMesh cena;
	private int novaCena;

    string pom = string.Empty;
    
    private void OnEnable()
    {
        SoundController.soundController.PustiZvuk(68);
        Dialogs2DController.aktivanDijalog = true;
        PodesiSe();
    }
    
    private void OnDisable()
    {
        Dialogs2DController.aktivanDijalog = false;
    }
    
    public void PodesiSe()
    {
    }
    
    void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null)
        		{
            		GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
	    		}
			}
			else
			{
				Dialogs2DController.dialogs2DController.UgasiDijaloge();
			}
		}
		// Escape and the mouse are checked independently, so both can act in the same frame.
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rez2d = RaycastFunct2DCamera(Input.mousePosition);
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
			SoundController.soundController.PustiZvuk(0);
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}
		else if(imeObjekta == "BuyNowDugme")
		{
			// When the check passes, the dialogs close with no sound. When it fails, sound 0 plays
			// and the not-enough-coins dialog opens instead.
			if(CoinsDiamondsController.coinsDiamondsController.ProveriDaLiImaDovoljnoKoina(novaCena))
			{
				Dialogs2DController.dialogs2DController.UgasiDijaloge();
			}
			else
			{
				SoundController.soundController.PustiZvuk(0);
				Debug.Log("NEMa PARA OTVARAM SHOP");
				ScreenFlowController.screenFlowController.UpaliNotEnoughCoinsDijalog();
			}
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
			// On release the object saved in pom at press time is reset, whatever arg holds.
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if(Physics.Raycast(ray, out hit, 30)){
			return hit.transform.name;
		}
		else
			return string.Empty;
	}
	
}
