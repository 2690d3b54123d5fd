/*
 * prviEkran selects which of two revive screens this instance is, and the second screen shows a
 * doubled coin count. While enabled, it frosts the HUD camera, raises
 * GameplayDialogsControl.dialogActive and looks up the Komunikacija object. Declining, by NoDugme
 * or Escape, asks DaLiJeKraj whether to end the game or swap to the missingBonus screen. Accepting
 * starts a video ad, and the public callbacks hand completion and revival to the main controller.
 */
using UnityEngine;

public class ReviveDialog : MonoBehaviour {

	#region Prvi Ekran
	
	[Header("Prvi Ekran")]
	
	// ako je true onda je ovaj prvi dialog inace ako je false onda je drugi dialog
	public bool prviEkran; 
	
	public GameObject missingBonus;
	
	#endregion
	
	#region Drugi Ekran
	
	[Header("Drugi Ekran")]
	
	public TextMesh brojKoinaBonus;
	
	/// <summary>
	/// Static coin count that DaLiJeKraj reads and that the second screen shows doubled.
	/// </summary>
	public static int brojOsvojenihnovcica = 0;
	
	#endregion
	
	#region Zajednicko
	
	[Header("Zajednicko")]
	
	/// <summary>
	/// The hud camera.
	/// </summary>
	public Camera HudCamera;
	
	public GameplayDialogsControl dialogCon;
	
	private Komunikacija communication;
	
	public MainController mainControll;
	
	public SoundControlChicken soundCtrl;
	
	#endregion
	
	private string rez2dKamera = string.Empty;
	
	private string pom = string.Empty;
	
	#region Unity fje

	/// <summary>
	/// Raises the enable event.
	/// </summary>
	
	void OnEnable()
	{
		
		// Only the second screen has a coin label; for example, 7 coins shows "+14".
		if(!prviEkran)
		  brojKoinaBonus.text="+"+(brojOsvojenihnovcica*2).ToString();
		
		HudCamera.GetComponent<FrostAnimation>().PrikaziFrost();
		
		GameplayDialogsControl.dialogActive=true;
		
		if(GameObject.Find("Komunikacija")!=null)
			communication = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
	}
    
	/// <summary>
	/// Returns true, meaning end the game, for the second screen, or when fewer than 15 coins were
	/// earned, or when EnergyController.brojacPartijaMiniGames is not a multiple of 10. Example:
	/// first screen, 20 coins and counter 30 returns false, so missingBonus is shown; with counter
	/// 31 it returns true. A counter of 0 also counts as a multiple of 10.
	/// </summary>
	public static bool DaLiJeKraj(bool prvi) // prvi je da li je prvi dijalog, bez odgledavanja video reklame
	{ 
		if(!prvi) 
		{
			Debug.Log("Prvi Ekran: "+prvi);
			return true; // ne moze da se gleda video-reklama tako da pusta da ide u ExitScreen
		}
		
		if(brojOsvojenihnovcica<15 || EnergyController.brojacPartijaMiniGames%10!=0) // ako nije nakupio 15 novcica ili partija nije deseta po redu onda ne pokazuj missing bonus
		{
			Debug.Log("Vraca true : " + brojOsvojenihnovcica);
			return true;
		}
		
		Debug.Log("Vraca false : ");
		
		return false;
	}
	
	private void ShowGameOverScreen()
	{
		mainControll.ShowGameOver();
	}


	/// <summary>
	/// Raises the disable event.
	/// </summary>
	
	void OnDisable()
	{
		GameplayDialogsControl.dialogActive=false;
	}



	#endregion
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
            // While a Chartboost ad is showing, Escape only dismisses it and does nothing else
            // that frame.
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
			else if(DaLiJeKraj(prviEkran))
			{
				ShowGameOverScreen();
			}
			else
			{
				// Hiding this dialog after showing missingBonus runs OnDisable, which clears the
				// shared dialog flag.
				missingBonus.SetActive(true);
				
				gameObject.SetActive(false);
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			ButtonAnim(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez=RaycastFunct2DCamera(Input.mousePosition);
			// A click fires only when the release lands on the same object name that was pressed.
			if(rez2dKamera==rez)
				ClickOn(rez);
			
			ButtonAnim(rez2dKamera,1);
		}
	}
	
	
	private void ClickOn(string boxName)
	{
		Debug.Log(boxName);
		
		if(boxName.Contains("Dugme"))
			soundCtrl.PustiZvuk(0);
		
		if(boxName.Contains("NoDugme"))
		{
			if(DaLiJeKraj(prviEkran))
			{
				ShowGameOverScreen();
			}
			else
			{
				missingBonus.SetActive(true);
				
				gameObject.SetActive(false);
			}
		}
		else if(boxName.Contains("YesDugme"))
		{
			ReviveButtonClicked();	
		}
			
	}
	
	public void ReviveButtonClicked()
	{
		// communication is set only if a Komunikacija object existed at OnEnable; otherwise
		// YesDugme does nothing.
		if(communication!=null)
		{
			communication.PustiVideoReklame("minigames");
		}
	}
	
	public void VideoCompleted(string pom)
	{
		mainControll.VideoCompleted("editor");
	}
	
	public void SuccesfullyRevived(string arg)
	{
		mainControll.ReviveTheGame();

		gameObject.SetActive(false);
	}
	
	private void ButtonAnim(string arg,int on)
	{
		if(on==0)
		{
			pom = arg;
			
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		}
		else
		{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}

	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name; 
		}
		return string.Empty;
	}
}
