/*
 * Lets the player name their pet with the on-screen keyboard, keeping the name in PlayerPrefs
 * under imePande with Charlie as the default. Opening the screen fills both the keyboard and the
 * text with the stored name. Update then copies the keyboard text into the display and into
 * PlayerPrefs every frame. Escape, the x button and the OK button all leave the screen the same
 * way: the first time, the reward dialog is shown, and after that the loader object is activated.
 */
using UnityEngine;
using System.Collections;

public class NameYourPat : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;
	
	public GameObject kontrolaAnimacije;
	
	private TouchScreenKeyboard keyboard;
	
	public TextMesh imeSlonaTXT;
	public SoundController zvuk;
	private Komunikacija kom;
	public GameObject loader;

	public GameObject RewardDijalog;
	
	private string imeSlona = "Charlie";
	
	// Use this for initialization
	void OnEnable () {
		
		// In test mode the once-only flag is removed, so the reward dialog appears again.
		if(Komunikacija.test)
		{
			PlayerPrefs.DeleteKey("PrikazaoReward");
		}
		
		kontrolaAnimacije.SetActive(false);
		UpaliTastaturu();
		
	}
	
	
	void UpaliTastaturu()
	{
		 
		
			imeSlona = PlayerPrefs.GetString("imePande","Charlie");
			imeSlonaTXT.text = imeSlona.ToString();
			
			// Hides the input field shown above the native keyboard.
			TouchScreenKeyboard.hideInput = true;
			keyboard = TouchScreenKeyboard.Open(imeSlona,
												TouchScreenKeyboardType.Default, false, false, false,true);
			
			
			if(!keyboard.active)
			{
				Debug.Log("aktivira keyboardddddddddddd");
				keyboard.active = true;
			}
	}
	
	public void UgasiTastaturu()
	{
		keyboard.active = false;
	}
	
	void Update(){
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(keyboard != null && keyboard.active)
			{
				UgasiTastaturu();
			}
			
			// Only the presence of PrikazaoReward is checked, not its value.
			if(!PlayerPrefs.HasKey("PrikazaoReward"))
			{
				PlayerPrefs.SetString("PrikazaoReward","sadsa");
				RewardDijalog.SetActive(true);
				this.gameObject.SetActive(false);
			}
			else{
				
				loader.SetActive(true);
			}
		}
		
		// A click counts only when the press and the release hit an object with the same name.
		if (Input.GetMouseButtonDown (0))
		{
			
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rezultat = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == rezultat)
			{
				KlikNa2DObjekat(rezultat);
			}
		}
		
		if (TouchScreenKeyboard.isSupported && keyboard != null) {

		
		
			// Names of 1 to 13 characters are shown and saved. Longer text saves only its first 13
			// characters, so a 20-character name keeps indices 0 to 12.
			if(keyboard.text.Length<14 && keyboard.text.Length >0) {
					imeSlonaTXT.text = keyboard.text;
					imeSlona = keyboard.text.ToString();
					
					PlayerPrefs.SetString("imePande",imeSlona);
			}
			else if(keyboard.text.Length > 0) {
				
				imeSlona = keyboard.text.ToString().Substring(0,13);
				PlayerPrefs.SetString("imePande",imeSlona);
			}
			else if(keyboard.text.Length <=0)
			{
				imeSlonaTXT.text  = "Charlie";
				PlayerPrefs.SetString("imePande","Charlie");
			} 
		}
	}
	 	
	void KlikNa2DObjekat(string imeObjekta){
		zvuk.PustiZvuk(0);
		// The coroutine delays the button's action by 0.1 s after the click sound starts.
		StartCoroutine("SacekajZbogZvukaDugmeta", imeObjekta);
		
		
    }
	
	IEnumerator SacekajZbogZvukaDugmeta(string imeObjekta){
		
		yield return new WaitForSeconds(0.1f);
	
		if(imeObjekta == "xDugme"){
			if(!PlayerPrefs.HasKey("PrikazaoReward"))
			{
				PlayerPrefs.SetString("PrikazaoReward","sadsa");
				this.gameObject.SetActive(false);
				RewardDijalog.SetActive(true);
			}
			else{
				loader.SetActive(true);
			}
		}
		else if(imeObjekta == "OkDugme"){
			UgasiTastaturu();
	
			
			if(!PlayerPrefs.HasKey("PrikazaoReward"))
			{
				PlayerPrefs.SetString("PrikazaoReward","sadsa");
				this.gameObject.SetActive(false);
				RewardDijalog.SetActive(true);
			}
			else{
				loader.SetActive(true);
			}
	
			
		}
		else if(imeObjekta == "EditDugme"){
			
			if(TouchScreenKeyboard.isSupported)
			{
				UpaliTastaturu();
			}
		}
		
		
		
	}
	
	
	
	private string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hitinfo;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f );
        if (Physics.Raycast(ray, out hitinfo, 30))
        {
			return hitinfo.transform.name;
		}			
		
		return string.Empty;
	}
}
