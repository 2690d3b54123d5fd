/*
 * Switches which tutorial 2D room is visible by index, and first asks Bubbles2DController to turn
 * off all bubbles on a room change. It also hides the skip-sleep buttons of the living room,
 * bathroom and bedroom controllers.
 */
using UnityEngine;

public class Scene2dControllerTutorial : MonoBehaviour {
    
	#region singleton
	 
    public static Scene2dControllerTutorial scene2DController; 
 
    #endregion 
	
	/// <summary> 
	/// The hud camera.
	/// </summary>
	public Camera HudCamera;
	
	public GameObject zajednickoZaSobe;
	
	public GameObject[] sobe2D;
	
    public void UkljuciSobu(int soba)
    {
		for(int i=0;i<sobe2D.Length;i++)
		{
			// Only the room at index soba stays on; an index outside the array, such as -1, hides
			// every room.
			if(soba==i)
				sobe2D[i].SetActive(true);
			else
				sobe2D[i].SetActive(false);	
			
		}
	}
	
	public void PromeniSobu(int soba)
	{ 
		Bubbles2DController.bubbles2DController.UgasiSveBubbles();
		
		UkljuciSobu(soba);
	}
	
	public void UgasiSveSobe()
	{
		for(int i=0;i<sobe2D.Length;i++)
		{
			sobe2D[i].SetActive(false);
		}
	} 
	
	public void UgasiSve()
	{
		UgasiSveSobe();
	}
	
	// prolazi kroz sobe zaduzene za skipSleep i gasi sva njihova skip sleep dugmica
	
	public void pogasiSveDugmiceZaSkipSleep()
	{
		// The three room controllers are reached through their static instances, and all three
		// must be set.
		LivingRoom2DController.livingRoom2DController.skipSleepDugme.SetActive(false);
		
		BathRoom2DController.bathRoom2DController.skipSleepDugme.SetActive(false);
		
		BedRoom2DController.bedRoom2DController.skipSleepDugme.SetActive(false);
		
	}
}
