/*
 * Runs the end-of-round revive prompt. When enabled it registers itself with the game controller,
 * shows the doubled coin count on the second screen and starts the frost effect on the HUD camera.
 * Each frame it handles Escape and mouse raycasts from the HUD camera, and a click counts only
 * when press and release hit the same object name. Declining either ends the round through the
 * controller or swaps to the missing-bonus object, depending on ReviveDialog.DaLiJeKraj. Accepting
 * asks the communication object to play a video ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReviveEkranSmash : MonoBehaviour {

	[Header("Prvi Ekran")]
	public bool prviEkran = false;
	public GameObject missingBonus;
	[Header("Drugi Ekran")]
	public TextMesh brojKoinaBonus;

	[Header("Zajednicko")]
	public Camera HudCamera;
	public glavnaKontrola kontrola;
	/// <summary>
	/// Name of the object hit on mouse press, kept until release so the click can be matched.
	/// </summary>
	private string rez2dKamera=string.Empty;
	private string pom=string.Empty;

	void OnEnable () {
		if(!prviEkran)
		{
			kontrola.revievEkran = this.gameObject;
			// Shows twice the coins the controller stored before opening this screen; 7 coins
			// gives "+14".
			brojKoinaBonus.text = "+"+(ReviveDialog.brojOsvojenihnovcica*2).ToString();
		}
		HudCamera.GetComponent<FrostAnimation>().PrikaziFrost();
	}
	void OnDisable () {
		
	}
	
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// While this static flag is set, Escape only sends a dismiss message and does nothing
			// else.
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija")!=null)
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}else
				if(ReviveDialog.DaLiJeKraj(prviEkran))
					kontrola.PoginuoSigurnoSmash();
				else{
					missingBonus.SetActive(true);
					gameObject.SetActive(false);
				}
		}

		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera.Contains("Dugme"))
				AnimacijaDugmeta(rez2dKamera,0);
		}
		if(Input.GetMouseButtonUp(0))
		{
			string rez2 = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera.Contains("Dugme"))
				AnimacijaDugmeta(rez2dKamera,1);
			if(rez2dKamera==rez2){
				KlikNa2DObjekat(rez2);						
			}
		}
	}

	void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta == "NoDugme")
		{			
			if(ReviveDialog.DaLiJeKraj(prviEkran))
				kontrola.PoginuoSigurnoSmash();
			else{
				missingBonus.SetActive(true);
				gameObject.SetActive(false);
			}
		}else if(imeObjekta == "YesDugme")
		{
			if(GameObject.Find("Komunikacija")!=null)
				GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame","minigames");			
		}
	}

	private void AnimacijaDugmeta(string arg,int on)
	{
		if(on==0)
		{
			pom = arg;
			if(GameObject.Find (pom)!=null && GameObject.Find (pom).GetComponent<Animator>()!=null)
				GameObject.Find (pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		}else{
			if(GameObject.Find (pom)!=null && GameObject.Find (pom).GetComponent<Animator>()!=null)
				GameObject.Find (pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}
	}

	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// Rays reach at most 30 units; a miss returns an empty string, which matches no button
		// name.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward *4.71f);
		if (Physics.Raycast(ray,out hit, 30))  
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
