/*
 * Keeps at most one dialog from dijaloziSvi active and publishes whether any dialog is shown in
 * the static DijalogPrikazan. PrikaziDijalog hides the previously opened dialog before showing a
 * new one. When a dialog closes, UgasioSeDijalog rescans the children to rebuild that state.
 */
using UnityEngine;

public class KontrolaDijalogaZmija : MonoBehaviour 
{
	
	bool prikazujBlur;
	public GameObject []dijaloziSvi;
	public static bool DijalogPrikazan = false;
	
	/// <summary>
	/// -1 means no dialog is tracked, so PrikaziDijalog has nothing to hide.
	/// </summary>
	int prethodnoUpaljeniDijalog = -1;
	
	// Use this for initialization
	
	void Awake()
	{

		DijalogPrikazan = false;
		
		// SystemInfo.systemMemorySize is in megabytes, so blur is enabled only above 800 MB.
		if(SystemInfo.systemMemorySize > 800)
		{
			prikazujBlur = true;
		}
		
		
		
	}
	
	public void UpaliEkran(int ekran)
	{
		
	
		
	}
	public void PrikaziDijalog(int dijalog)
	{
		
		if(prethodnoUpaljeniDijalog!=-1)
		{
			
			
			dijaloziSvi[prethodnoUpaljeniDijalog].SetActive(false);
			
			
		}
		
		
		
		
		
		
		dijaloziSvi[dijalog].SetActive(true);
		
		prethodnoUpaljeniDijalog = dijalog;
		
		
		
		DijalogPrikazan = true;
	}
	
	public void UgasioSeDijalog()
	{
		
	
		
		ProveriDijaloge();
		
		
	}
	
	
	
	void ProveriDijaloge()
	{
		
		
		// Both values are reset first, so they stay cleared if no child is active.
		prethodnoUpaljeniDijalog = -1;
		
		DijalogPrikazan = false;
		
		// If several children are active, the last one found becomes the tracked dialog.
		for(int i = 0 ; i < transform.childCount ;i++ )
		{
			
			if(transform.GetChild(i).gameObject.activeInHierarchy)
			{
				
				
				
				Debug.Log("prikazan je dijalog: " + transform.GetChild(i).name);
				DijalogPrikazan = true;
				prethodnoUpaljeniDijalog = i;
				
			}
			
			
			
		}
		
		
	}

}
