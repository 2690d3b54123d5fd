/*
 * Applies the inspector-set sorting layer name and order to this object's Renderer, at Start and
 * on RefreshText.
 */
using UnityEngine;

public class LayerForParticle : MonoBehaviour {

	public string layer;
	public int red_broj;

	void Start () {
		this.GetComponent<Renderer>().sortingLayerName = layer;
		this.GetComponent<Renderer>().sortingOrder = red_broj;
	}

	public void RefreshText () {
		this.GetComponent<Renderer>().sortingLayerName = layer;
		this.GetComponent<Renderer>().sortingOrder = red_broj;
	}
}
