/*
 * Applies the configured sorting layer name and sorting order to the attached Renderer at Start.
 * RefreshText applies them again, so changes made to the two fields after Start take effect.
 */
using UnityEngine;

public class TextLayer : MonoBehaviour {

	public string NazivLayera = "Default";

	public int sortingOrder;





	public TextLayer()
	{
	}

	private void Start()
	{
		base.GetComponent<Renderer>().sortingLayerName = this.NazivLayera;
		base.GetComponent<Renderer>().sortingOrder = this.sortingOrder;
	}

	public void RefreshText()
	{
		base.GetComponent<Renderer>().sortingLayerName = this.NazivLayera;
		base.GetComponent<Renderer>().sortingOrder = this.sortingOrder;
	}
}
