/*
 * Manages this holder's children: all of them are destroyed on enable, and DodataHrana caps their
 * number and spaces them 0.03 apart in local z by index.
 */
using UnityEngine;

public class HolderKorpa : MonoBehaviour
{

	void OnEnable()
	{
		if (transform.childCount > 0)
		{
			for (int i = transform.childCount - 1; i > -1; i--)
			{
				Destroy (transform.GetChild(i).gameObject);
			}
		}
	}

	public void DodataHrana()
	{
		// Destroy takes effect at the end of the frame, so the loop below still counts and
		// repositions the removed child; child 10 ends at z 0.3.
		if (transform.childCount > 50)
		{
			Destroy(transform.GetChild(transform.childCount - 1).gameObject);
		}

		for (int i = 0; i < transform.childCount; i++) 
		{
			Transform item = transform.GetChild(i);
			item.localPosition = new Vector3(item.localPosition.x, item.localPosition.y, i * 0.03f);
		}
	}

}
