/*
 * Same tinting, but only for children from index 20 onward, at child path 0 then 2; child 20 gets
 * boje[0].
 */
using UnityEngine;

public class SetColorsOnSliderDodaci : MonoBehaviour {

	public Color[] boje;

	// Use this for initialization
	void Start () {
		for(int i=20;i<transform.childCount;i++){
			Material matt=transform.GetChild(i).GetChild(0).GetChild(2).GetComponent<Renderer>().material;

			if(matt!=null && matt.shader.name.Equals("Custom/ZaMaske")){
				matt.SetColor("_NewColor",boje[i-20]);
			}else{

			}
		}
	}

}
