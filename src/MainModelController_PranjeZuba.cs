/*
 * Holds the brushing character's scene references and is reached through the static
 * mainModelControllerPranjeZuba. Each renderer's blend shape 0 stores one tooth region's
 * cleanliness, read and written by index through GetBlendShapeW and SetBlendShapeW. Enabling it
 * applies the shared eye material.
 */
using UnityEngine;

public class MainModelController_PranjeZuba : MonoBehaviour {

	public static MainModelController_PranjeZuba mainModelControllerPranjeZuba;



	//drzac za penicu
	public Transform drzacPene;
	
	public GameObject napitakUCasi;
	
	/// <summary>
	/// PogodjeniZubi addresses fixed indices 0 to 11, so the order of entries matters and at least
	/// twelve are needed.
	/// </summary>
	public SkinnedMeshRenderer [] prljavstineZubiSkinnedMeshRendererArray;
	
	public GameObject efekatKadOpereZube;

	public GameObject [] oci;

	/// <summary>
	/// Prefers a SkinnedMeshRenderer and otherwise uses any Renderer. An eye is left unchanged when
	/// the shared material is null.
	/// </summary>
	void podesiOci()
	{
		for (int i = 0; i < oci.Length; i++)
		{
			Material eyesMat = null;
			if(oci[i].gameObject.GetComponent<SkinnedMeshRenderer>() != null &&
				ScreenFlowController.MainModelEyesMaterialSceneTusiranjaPranjaZuba != null)
			{
				oci[i].gameObject.GetComponent<SkinnedMeshRenderer>().material  = ScreenFlowController.MainModelEyesMaterialSceneTusiranjaPranjaZuba;
			}else if(oci[i].gameObject.GetComponent<Renderer>() != null &&
				ScreenFlowController.MainModelEyesMaterialSceneTusiranjaPranjaZuba != null)
			{
				oci[i].gameObject.GetComponent<Renderer>().material  = ScreenFlowController.MainModelEyesMaterialSceneTusiranjaPranjaZuba;
			}
		}
	}

	//***** NEW FUNCTIONS FOR CHANGE BLEND SHAPE OF PRLJAVSTINE ZUBI *****
	
	public float GetAverageBlendShapeWeight()
	{
		float avg = 0.0f;
		for(int i=0;i<prljavstineZubiSkinnedMeshRendererArray.Length;i++)
		{
			avg += prljavstineZubiSkinnedMeshRendererArray[i].GetBlendShapeWeight(0);
		}
		// With an empty array this divides 0 by 0 and returns NaN.
		avg /= prljavstineZubiSkinnedMeshRendererArray.Length;
		return avg;
	}

	public void SetBlendShapeW(int index,float weight)
	{
		prljavstineZubiSkinnedMeshRendererArray[index].SetBlendShapeWeight(0,weight);
	}
	public float GetBlendShapeW(int index)
	{
		return prljavstineZubiSkinnedMeshRendererArray[index].GetBlendShapeWeight(0);
	}

	void OnEnable()
	{
		podesiOci();
	}

}
