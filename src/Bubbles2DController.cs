/*
 * Shows at most one bubble from the bubbles array, or hides them all.
 */
using UnityEngine;

public class Bubbles2DController : MonoBehaviour
{
	public void UpaliBubble(int arg)
	{
		for (int i = 0; i < this.bubbles.Length; i++)
		{
			this.bubbles[i].SetActive(false);
		}
		// An arg outside 0 to bubbles.Length - 1 throws after every bubble is already hidden.
		this.bubbles[arg].SetActive(true);
	}

	public void UgasiSveBubbles()
	{
		for (int i = 0; i < this.bubbles.Length; i++)
		{
			this.bubbles[i].SetActive(false);
		}
	}

	public static Bubbles2DController bubbles2DController;

	public GameObject[] bubbles;
}
