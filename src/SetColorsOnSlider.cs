/*
 * At start, sets _NewColor to boje[i] on child i's first renderer, only where the material uses
 * the Custom/ZaMaske shader.
 */
using UnityEngine;

public class SetColorsOnSlider : MonoBehaviour {

	public Color[] boje;

	// Use this for initialization
	void Start () {
		for(int i=0;i<boje.Length;i++){
			Material matt=transform.GetChild(i).GetChild(0).GetComponent<Renderer>().material;

			if(matt!=null && matt.shader.name.Equals("Custom/ZaMaske")){
				matt.SetColor("_NewColor",boje[i]);
			}else{

			}
		}
	
	}
	

}
