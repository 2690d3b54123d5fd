/*
 * Rebinds this object's skinned mesh onto another renderer's skeleton so both deform together.
 * Start launches a coroutine that waits one frame, indexes the target's bones by GameObject name,
 * then swaps in the matching target bone for each of this renderer's bones.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class IskopirajMeshTutorijal : MonoBehaviour {

    public SkinnedMeshRenderer targetRenderer;

    IEnumerator CekajIsrediKoskuMesh()
    {
        yield return null;

        Dictionary<string, Transform> boneMap = new Dictionary<string, Transform>();
        foreach (Transform bone in targetRenderer.bones)
        {
            // If two target bones share a name, the later one overwrites the earlier.
            boneMap[bone.gameObject.name] = bone;
        }

        SkinnedMeshRenderer myRenderer = gameObject.GetComponent<SkinnedMeshRenderer>();
        Transform[] newBones = new Transform[myRenderer.bones.Length];
        for (int i = 0; i < myRenderer.bones.Length; ++i)
        {
            GameObject bone = myRenderer.bones[i].gameObject;
            // Slot i keeps its position, so the mesh's bone weights still point at the right bone.
            if (!boneMap.TryGetValue(bone.name, out newBones[i]))
            {
                Debug.Log("Unable to map bone \"" + bone.name + "\" to target skeleton.");
                break;
            }
        }
        myRenderer.bones = newBones;
    }

    void OnDisable()
    {
        StopCoroutine("CekajIsrediKoskuMesh");
    }

    // Use this for initialization
    void Start ()
    {
        StartCoroutine("CekajIsrediKoskuMesh");	
	}

}
