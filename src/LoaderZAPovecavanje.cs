/*
 * On enable, fills the image and starts loading the scene index read from
 * MainSetterController.indeksMedjusceneRast when the component was constructed.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoaderZAPovecavanje : MonoBehaviour {

	public Image slika;
	int sceneForLoad = MainSetterController.indeksMedjusceneRast;
	
	void OnEnable()
	{
		slika.fillAmount = 1;
		
		
		Application.LoadLevelAsync(sceneForLoad);

	}
	
}
