/*
 * While enabled, it frosts the HUD camera and raises GameplayDialogsControl.dialogActive, and it
 * undoes both on disable. Each frame, Escape resumes the game. A tap raycast from the HUD camera
 * acts only when press and release hit the same object name, and that object's Animator bool is
 * set on press and cleared on release. Button names map to resume, a level reload, showing the
 * gameplay loader, or forwarding to the mini-game sound button.
 */
using UnityEngine;

public class PauseDialog : MonoBehaviour {

	#region Delegiranje
	
	/// <summary>
	/// The hud camera.
	/// </summary>
	public Camera HudCamera;
	
	public SoundControlChicken soundCtrl;
	
	public MainController mainControll;

    public GameObject loaderZaGameplay;
	
	#endregion
	
	private string rez2dKamera = string.Empty;
	
	#region Unity fje

	/// <summary>
	/// Raises the enable event.
	/// </summary>
	
	void OnEnable()
	{
		HudCamera.GetComponent<FrostAnimation>().PrikaziFrost();
		
		GameplayDialogsControl.dialogActive=true;
	}

	/// <summary>
	/// Raises the disable event.
	/// </summary>
	
	void OnDisable()
	{
		HudCamera.GetComponent<FrostAnimation>().SkloniFrost();
		
		GameplayDialogsControl.dialogActive=false;

    }



	#endregion
	private string pom = string.Empty;

	/// <summary>
	/// Update this instance.
	/// </summary>
	
	
	void Update()
	{
		
		
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			ResumeTheGame();
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			ButtonAnim(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez=RaycastFunct2DCamera(Input.mousePosition);
			// Releasing over a different object cancels the click. Releasing over nothing after
			// pressing nothing calls ClickOn with an empty name, which matches no branch.
			if(rez2dKamera==rez)
				ClickOn(rez);
			
			// The animation of the pressed object is always released, whether or not a click
			// fired.
			ButtonAnim(rez2dKamera,1);
		}
	}
	
	private void ResumeTheGame()
	{
		mainControll.UnPauseTheGame();
	}

	private void ClickOn(string boxName)
	{
		Debug.Log(boxName);
		
		// Any name containing Button plays sound 0, so CloseButton gets its sound from this check
		// alone.
		if(boxName.Contains("Button"))
			soundCtrl.PustiZvuk(0);
		
		if(boxName=="CloseButton")
		{
			ResumeTheGame();
		}
		else if(boxName=="RestartDugme")
		{
			soundCtrl.PustiZvuk(0);
			
            // Time.timeScale survives a level load, so it is reset to 1 before the current level
            // is reloaded.
            Time.timeScale = 1f;
            Application.LoadLevel(Application.loadedLevel);
		}
		else if(boxName=="ResumeDugme1")
		{
			soundCtrl.PustiZvuk(0);
			
			ResumeTheGame();
		}
        else if (boxName == "ExitDugme")
        {
			
            soundCtrl.PustiZvuk(0);

            Debug.Log("ucitajMainMenu");
			
			loaderZaGameplay.SetActive(true);
        }
		else if (boxName =="SoundOnOffDugme")
		{
			if(MiniGamesSoundButton.soundButtonInstance!=null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>()!=null)
				MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
			
			soundCtrl.PustiZvuk(0);
		}
		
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
