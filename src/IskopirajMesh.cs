/*
 * Rebinds this object's skinned mesh onto the skeleton of a main model. Start picks the model
 * instance according to whether either level-up screen is active, and the coroutine then maps each
 * of this renderer's bones, by name, onto the target renderer's bone with the same name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class IskopirajMesh : MonoBehaviour {

	IEnumerator CekajIsrediKoskuMesh(GameObject mainModelObject) {
		while (mainModelObject == null) {
			yield return null;
		}
		SkinnedMeshRenderer targetRenderer = mainModelObject.GetComponent<MainModelController>().mainSkin;
		var boneMap = new Dictionary<string, Transform>();
		foreach (Transform bone in targetRenderer.bones)
			boneMap[bone.gameObject.name] = bone;

		var myRenderer = this.gameObject.GetComponent<SkinnedMeshRenderer>();
		var newBones = new Transform[myRenderer.bones.Length];
		for (int i = 0; i < myRenderer.bones.Length; ++i) {
			GameObject bone = myRenderer.bones[i].gameObject;
			// If a name has no match, the loop stops there, and that slot and every later slot
			// stay null in the array that is still assigned below.
			if (!boneMap.TryGetValue(bone.name, out newBones[i])) {
				Debug.Log("Unable to map bone \"" + bone.name + "\" to target skeleton.");
				break;
			}
		}
		myRenderer.bones = newBones;
	}

	void OnDisable () {
		// Stopping by name works here because the coroutine was started by its string name.
		StopCoroutine("CekajIsrediKoskuMesh");
	}

	void Start () {
        if (LevelUpEkran.levelUpEkran.gameObject.activeInHierarchy == true || LevelUpEkranRaste.levelUpEkranRaste.gameObject.activeInHierarchy == true) {
			StartCoroutine("CekajIsrediKoskuMesh", PodesiAvataraKadNeRaste.mainModelInstance.gameObject);
		} else {
			StartCoroutine("CekajIsrediKoskuMesh", MainModelController.mainModelController.gameObject);
		}
	}


}
