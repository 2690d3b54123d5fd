/*
 * Shows a 0.6-scaled copy of the main model, on the HudKamera layer, and slides it to an end point
 * chosen by the screen's aspect ratio. OnEnable positions the parent for the current scene and
 * picks the end point. It then replaces any earlier copy held in the static mainModelInstance and
 * starts KomKom. After one second KomKom lets Update slide the copy, and 0.2 s later it sets the
 * Animator integer BrojAnimacije to 53. OnDisable destroys the copy and clears the static field.
 */
using UnityEngine;
using System.Collections;

public class PodesiAvataraKadNeRaste : MonoBehaviour 
{
	private Vector3 pocetnaPoz;
	private Vector3 krajnjaPoz;

	public static AspecRatio myAspectRatio;

	private bool avatarekomenzibite = false;


	public enum AspecRatio
	{
		_9_16, _9_15, _10_16, _10_15, _3_4
	}

	public static GameObject mainModelInstance = null;

	/// <summary>
	/// Depth-first: sets the layer on obj, then on every descendant, so each part of the model
	/// moves to the new layer.
	/// </summary>
	private void SetLayerRecursively( GameObject obj, int newLayer )
	{
		if( null == obj )
		{
			return;
		}
		
		obj.layer = newLayer;
		
		foreach( Transform child in obj.transform )
		{
			if( null == child )
			{
				continue;
			}
			SetLayerRecursively( child.gameObject, newLayer );
		}
	}
    
    public void PustiAnimPljeska(){

		Animator anim =  mainModelInstance.GetComponent<Animator>();

		anim.SetInteger("BrojAnimacije", 53);
	}

	/// <summary>
	/// Picks the local position by loaded scene index; a scene matching none of the four indices
	/// leaves the position unchanged.
	/// </summary>
	public void PodesiPozicijuParrenta(){

		int kojiLvl = Application.loadedLevel;

		if (kojiLvl == MainSetterController.babySanta_MainScene_Index) {
			
			this.transform.localPosition = MainSetterController.UnlockingElemntsParrentPosition_Baby;

		  }else if(kojiLvl == MainSetterController.boySanta_MainScene_Index){
			
			this.transform.localPosition = MainSetterController.UnlockingElemntsParrentPosition_Boy;

		  }else if(kojiLvl == MainSetterController.manSanta_MainScene_Index){
			
			this.transform.localPosition = MainSetterController.UnlockingElemntsParrentPosition_Man;

		  }else if(kojiLvl == MainSetterController.granpaSanta_MainScene_Index){
			
			this.transform.localPosition = MainSetterController.UnlockingElemntsParrentPosition_Granpa;

		}
	}

	void OnEnable(){
		PodesiPozicijuParrenta();//dodeljuje poziciju elementima Unlockinga

		Vector3 poza1 = new Vector3(-0.112f, -0.10f , -0.294f); 
		Vector3 poza2 = new Vector3(-0.117f, -0.10f , -0.294f);
		Vector3 poza3 = new Vector3(-0.120f, -0.10f , -0.294f);
		Vector3 poza4 = new Vector3(-0.127f, -0.10f , -0.294f); 
		Vector3 poza5 = new Vector3(-0.141f, -0.10f , -0.294f);

		ProveriRatio();

		switch (myAspectRatio){

		case AspecRatio._3_4:
			krajnjaPoz = poza5;
			break;

		case AspecRatio._10_15:
			krajnjaPoz = poza4;
			break;

		case AspecRatio._10_16:
			krajnjaPoz = poza3;
			break;

		case AspecRatio._9_15:
			krajnjaPoz = poza2;
			break;

		case AspecRatio._9_16:
			krajnjaPoz = poza1;
			break;
		
		}

		// Start x mirrors the end about -0.25. For poza1, an end x of -0.112 gives a start of
		// -0.388, a 0.276 slide that takes about 0.92 s at 0.3 units per second.
		pocetnaPoz = new Vector3 (-0.5f-krajnjaPoz.x, -0.10f, -0.31f);


		// The field is static, so a copy left by an earlier enable would otherwise stay in the
		// scene.
		if (mainModelInstance != null) {
			
			Destroy (mainModelInstance);
		}
		
		Resources.UnloadUnusedAssets();

		mainModelInstance = Instantiate(MainModelController.mainModelController.gameObject) as GameObject;

		mainModelInstance.GetComponent<MainModelController>().AjncerZaNapitak.SetActive(false);

		int lvl = Application.loadedLevel;


		
		mainModelInstance.transform.parent = gameObject.transform;
		mainModelInstance.transform.localPosition = pocetnaPoz;
		mainModelInstance.transform.localScale = new Vector3(0.6f,0.6f,0.6f);
		
		SetLayerRecursively ( mainModelInstance, LayerMask.NameToLayer ("HudKamera"));
		avatarekomenzibite = false;

		// Stopping first makes a re-enable restart the timing instead of running two coroutines.
		StopCoroutine("KomKom");
		StartCoroutine ("KomKom");
	}

	IEnumerator KomKom()
	{
		Debug.Log (" Time.time 1 : " + Time.time);

		yield return new WaitForSeconds(1f);

		avatarekomenzibite = true;
		yield return new WaitForSeconds(0.2f);

		this.PustiAnimPljeska();
	}

	void Update ()
	{
		if(avatarekomenzibite){
			mainModelInstance.transform.localPosition = Vector3.MoveTowards(mainModelInstance.transform.localPosition, krajnjaPoz, 0.3f*Time.deltaTime);
			
			// Only x is tested; the snap then makes the final position exact.
			if(Mathf.Abs(mainModelInstance.transform.localPosition.x-krajnjaPoz.x) <  0.001f){
				Debug.Log (" Time.time 2 : " + Time.time);

				avatarekomenzibite = false;
				mainModelInstance.transform.localPosition = krajnjaPoz;
			}
		}
	}
	 
	void OnDisable(){

		if (mainModelInstance != null) {

			Destroy (mainModelInstance);
			mainModelInstance = null; 

			Resources.UnloadUnusedAssets();	
		}
	}

	void ProveriRatio (){

		int sirina = Screen.width;
		int visina = Screen.height;
		float provera = visina * 1f/ sirina ;
		
		// Ratio is height over width. 1080 wide by 1920 tall gives 1.78, so _9_16; 768 by 1024
		// gives 1.33 and falls to _3_4, as does any landscape screen.
		if(provera>1.71f)
			myAspectRatio = AspecRatio._9_16;
		else if(provera>1.61f)
			myAspectRatio = AspecRatio._9_15;
		else if(provera>1.51f)
			myAspectRatio = AspecRatio._10_16;
		else if (provera>1.41f)
			myAspectRatio = AspecRatio._10_15;
		else 
			myAspectRatio = AspecRatio._3_4;
	}






}
