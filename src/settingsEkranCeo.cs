/*
 * Hides every restore button once the InAppFullGame key exists in PlayerPrefs and shows them
 * otherwise, checking again each time the object is enabled.
 */
using UnityEngine;

public class settingsEkranCeo : MonoBehaviour
{
	private void OnEnable()
	{
		this.ProveriDaLiJeIgraKupljena();
	}

	public void ProveriDaLiJeIgraKupljena()
	{
		if (PlayerPrefs.HasKey("InAppFullGame"))
		{
			for (int i = 0; i < this.restoreDugme.Length; i++)
			{
				this.restoreDugme[i].SetActive(false);
			}
		}
		else
		{
			for (int j = 0; j < this.restoreDugme.Length; j++)
			{
				this.restoreDugme[j].SetActive(true);
			}
		}
	}

	public GameObject[] restoreDugme;
}
