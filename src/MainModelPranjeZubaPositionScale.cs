/*
 * Places and scales a model once at scene start, using values held in MainSetterController that
 * are chosen by which scene is loaded; Start calls podesiModel a single time, so the values are
 * not applied again later.
 */
using UnityEngine;

public class MainModelPranjeZubaPositionScale : MonoBehaviour 
{
	public Transform ModelPosition;
	public Transform ModelScale;

	// Use this for initialization
	void Start () 
	{
		podesiModel();
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	private void podesiModel()
	{
		// Application.loadedLevel is the build index of the current scene; if it matches none of
		// the four indices, both transforms keep their inspector values.
		int trenutnaScena=Application.loadedLevel;
		
		if(trenutnaScena==MainSetterController.babySanta_PranjeZubaScene_Index)
		{
			ModelPosition.localPosition=MainSetterController.PozMainModelPranjeZubaBaby;
			ModelScale.localScale=MainSetterController.ScaleBabyPranjeZuba;
		}
		else if(trenutnaScena==MainSetterController.boySanta_PranjeZubaScene_Index)
		{
			ModelPosition.localPosition=MainSetterController.PozMainModelPranjeZubaaBoy;
			ModelScale.localScale=MainSetterController.ScaleBoyPranjeZuba;
		}
		else if(trenutnaScena==MainSetterController.manSanta_PranjeZubaScene_Index)
		{
			ModelPosition.localPosition=MainSetterController.PozMainModelPranjeZubaMan;
			ModelScale.localScale=MainSetterController.ScaleManPranjeZuba;
		}
		else if(trenutnaScena==MainSetterController.granpaSanta_PranjeZubaScene_Index)
		{
			ModelPosition.localPosition=MainSetterController.PozMainModelPranjeZubaGranpa;
			ModelScale.localScale=MainSetterController.ScaleGranpaPranjeZuba;
		}
		
	}
}
