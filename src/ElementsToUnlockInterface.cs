using UnityEngine;

public class ElementsToUnlockInterface : MonoBehaviour 
{

	public GameObject[] icons;
	public TextMesh textt;

	/// <summary>
	/// Hides every icon, then shows one. An iconIndex outside icons throws after all icons are
	/// already hidden.
	/// </summary>
	public void SetElement(int iconIndex, string elementName)
	{
		//iskljuci sve
		for(int i=0; i<icons.Length;i++)
		{
			icons[i].SetActive(false);
		}
		
		//ukljuci ono sto treba
		icons[iconIndex].SetActive(true);
		textt.text=elementName;
		
		Debug.Log("ovde si nesto izbacio");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
