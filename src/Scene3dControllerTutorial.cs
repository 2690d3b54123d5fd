/*
 * Switches which 3D room is shown by index and turns the shared sve3D root on with it, or hides
 * the rooms and the root together.
 */
using UnityEngine;

public class Scene3dControllerTutorial : MonoBehaviour {
	
	#region Singleton 
	 
    public static Scene3dControllerTutorial scene3dControllerTutorial; 
 
    #endregion 
	  
	public GameObject[] sobe3D;
	
	public GameObject sve3D;
	
	public GameObject poljubac;
	
	public GameObject VrataWcParrent;
	
	public GameObject zvezdiceSpavaca;
	
	public GameObject mainModelPositionGO;
	public GameObject mainModelScaleGO;
	public GameObject mainModelRotationGO;

	public Camera mainCamera;
	
	void Start () 
	{
	}
	
    public void UkljuciSobu(int soba)
    {
   		
		for(int i=0;i<sobe3D.Length;i++)
		{
			
			if(soba==i)
			{
				// sve3D is switched on only when soba matches a room, so an out-of-range index
				// hides all rooms but leaves sve3D as it was.
				sve3D.SetActive(true);
				
				sobe3D[i].SetActive(true);
			}
			else
				sobe3D[i].SetActive(false);		
		}
	}
	
	public void PromeniSobu(int soba)
	{
		UkljuciSobu(soba);
	}
	
	private void UgasiSveSobe ()
	{
		for(int i=0;i<sobe3D.Length;i++)
		{
				sobe3D[i].SetActive(false);		
		}
	}
	
	public void UgasiSve()
	{
		UgasiSveSobe();
		
		sve3D.SetActive(false);
	}
	
	
}
