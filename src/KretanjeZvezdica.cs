using UnityEngine;

/// <summary>
/// A reward star: it flies to target (the coin counter) and is gone when it gets there.
/// </summary>
public class KretanjeZvezdica : MonoBehaviour {

	public Vector3 target;
	public float brzina = 10f;

	void Update () {
		transform.position = Vector3.MoveTowards (transform.position, target, brzina * Time.deltaTime);
		if (transform.position == target) {
			Destroy (gameObject);
		}
	}
}
