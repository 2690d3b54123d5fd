/*
 * Shows or hides a chest object depending on whether video ads are reported as available, but only
 * while fewer than two videos have been watched. Availability is requested by sending a message to
 * a Komunikacija object and is read back later from Komunikacija.imaVideoReklame. Tapping the
 * object named Box_animacija plays a delayed sound, runs the box's click animation and requests a
 * video.
 */
using UnityEngine;
using System.Collections;

public class NoveVideoReklame : MonoBehaviour {

	public GameObject kovceg;
	public KutijaKontrola kutija;
	
	
	private string rez3dKamera = string.Empty;
	
	private bool pauza;
	
	// Use this for initialization
	void OnEnable () {
		
		ProveriVideoZaKovceg();
		// Set after the first check, so the resume checks in OnApplicationPause only happen once
		// the object has been enabled.
		pauza = true;
		
	}
	
	void OnApplicationPause(bool arg){

		if(pauza){
			
			if(arg) 
			{

			}
			
			if(!arg)
			{

				ProveriVideoZaKovceg();
			}
		}
		
	}

	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonDown (0))	{
			
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

		}
		else if(Input.GetMouseButtonUp(0)){
			
			string rezultat = RaycastFunct3DCamera(Input.mousePosition);
				
			if(rez3dKamera == rezultat)
			{
				if(rez3dKamera == "Box_animacija")
				{
					SoundController.soundController.PustiZvukSaKasnjenjemFunkcija(4,0.3f);
					StartCoroutine("PustiVideo");
					// The box collider stays off until PustiVideo turns it back on 1.7 s later,
					// which blocks repeated taps.
					kutija.gameObject.GetComponent<BoxCollider>().enabled = false;
				}
			}
		}

	}
	
	private string RaycastFunct3DCamera(Vector3 tach){
		RaycastHit hitinfo;
		Ray ray = Scene3dController.scene3dController.mainCamera.ScreenPointToRay(tach + Vector3.forward*4.71f );
        if (Physics.Raycast(ray, out hitinfo, 30))
        {
			return hitinfo.transform.name;
		}			
		
		return string.Empty;
	}
	
	IEnumerator PustiVideo()
	{
		kutija.KliknuoNaKutiju();
		yield return new WaitForSeconds(1.2f);
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame","ostalo");
		}
		
		yield return new WaitForSeconds(0.5f);
		kutija.gameObject.GetComponent<BoxCollider>().enabled = true;

		
	}
	
	private void ProveriVideoZaKovceg()
	{
		int brojVidea = PlayerPrefs.GetInt("brojOdgledanihVidea",0);
		
		
		if(brojVidea<2)
		{
			StartCoroutine("ProveriZaKovceg");
		}
		else {
			kovceg.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Runs three rounds of asking and then reading: request at 1 s and read at 2 s; request at 4 s
	/// and read at 5 s; request at 7 s and read at 8 s.
	/// </summary>
	IEnumerator ProveriZaKovceg()
	{
		bool test = false;
		yield return new WaitForSeconds(1f);
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","ostalo");
		}
		
		yield return new WaitForSeconds(1f);
		if( Komunikacija.imaVideoReklame ||test){
			kovceg.SetActive(true);
		}
		else{
			kovceg.SetActive(false);
		}
		
		yield return new WaitForSeconds(2f);
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","ostalo");
		}
		
		yield return new WaitForSeconds(1f);
		if( Komunikacija.imaVideoReklame||test){
			kovceg.SetActive(true);
		}
		else{
			kovceg.SetActive(false);
		}
		
		yield return new WaitForSeconds(2f);
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","ostalo");
		}
		
		yield return new WaitForSeconds(1f);
		if( Komunikacija.imaVideoReklame ||test){
			kovceg.SetActive(true);
		}
		else{
			kovceg.SetActive(false);
		}
	}
	public void ProveriBrojPrikazanihKovcega()
	{
		int brojaVidea = PlayerPrefs.GetInt("brojOdgledanihVidea",0);
		// Two or more watched videos stop the polling and hide the chest, matching the below-two
		// rule in ProveriVideoZaKovceg.
		if(brojaVidea>1)
		{
			StopCoroutine("ProveriZaKovceg");
			kovceg.SetActive(false);
		}
	}


}
