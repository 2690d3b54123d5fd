using UnityEngine;
using System.Collections;

/// <summary>
/// Runs in scene 12, the scene between two others: loads sceneForLoadMedjuscena, which the
/// loaders set before they load scene 12.
/// </summary>
public class MedjuScenaLoader : MonoBehaviour {

	public static int sceneForLoadMedjuscena;

	IEnumerator Start () {
		// Frees what the previous scene left before the next one loads.
		Resources.UnloadUnusedAssets();

		yield return Application.LoadLevelAsync(sceneForLoadMedjuscena);
		Debug.Log("Loading complete MedjuScena");
	}
}
