/*
 * Spreads the active bottom-bar buttons evenly across the HUD. OnEnable shows or hides three of
 * the DugmiciDole buttons based on PlayerPrefs keys and counts them. DodajDugmiceUNiz then copies
 * the active ones into nizDugmica, and PodesiDugmice sets each one's x position in the HUD
 * camera's world space. Only x changes; y and z keep their scene values.
 */
using UnityEngine;

public class SrediDugmice : MonoBehaviour {

	private int brojDugmica;

	/// <summary>
	/// OnEnable toggles only indices 1 to 3; the other entries keep whatever active state they have
	/// in the scene.
	/// </summary>
	public Transform[] DugmiciDole;
	private Transform[] nizDugmica;





	public SrediDugmice()
	{
	}

	private void PodesiDugmice()
	{
		float num;
		float num2;
		// In landscape the row is limited to a centered band as wide as the screen height.
		// Screen.width / 2 is integer division, so half a pixel is dropped on odd sizes.
		if (Screen.width > Screen.height)
		{
			num = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(new Vector3((float)(Screen.width / 2 - Screen.height / 2), 0f, 0f)).x;
			num2 = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(new Vector3((float)(Screen.width / 2 + Screen.height / 2), 0f, 0f)).x;
		}
		else
		{
			num = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(new Vector3(0f, 0f, 0f)).x;
			num2 = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(new Vector3((float)Screen.width, 0f, 0f)).x;
		}
		// Worked example: a world span of -3 to 3 with 5 buttons gives a slot width of 1.2, so the
		// centers are -2.4, -1.2, 0, 1.2 and 2.4.
		float num3 = (num2 - num) / (float)this.nizDugmica.Length;
		for (int i = 0; i < this.nizDugmica.Length; i++)
		{
			this.nizDugmica[i].transform.position = new Vector3(num + num3 / 2f + (float)i * num3, this.nizDugmica[i].transform.position.y, this.nizDugmica[i].transform.position.z);
		}
	}

	private void DodajDugmiceUNiz()
	{
		// The size comes from brojDugmica, so OnEnable must set it before this runs. Active
		// buttons are packed in their DugmiciDole order.
		this.nizDugmica = new Transform[this.brojDugmica];
		int num = 0;
		for (int i = 0; i < this.DugmiciDole.Length; i++)
		{
			if (this.DugmiciDole[i].gameObject.activeInHierarchy)
			{
				this.nizDugmica[num] = this.DugmiciDole[i];
				num++;
			}
		}
		this.PodesiDugmice();
	}

	private void OnEnable()
	{
		this.brojDugmica = 0;
		if (PlayerPrefs.HasKey("ImaInstagram"))
		{
			this.brojDugmica++;
			this.DugmiciDole[1].gameObject.SetActive(true);
		}
		else
		{
			this.DugmiciDole[1].gameObject.SetActive(false);
		}
		if (PlayerPrefs.HasKey("ImaTwitter"))
		{
			this.brojDugmica++;
			this.DugmiciDole[2].gameObject.SetActive(true);
		}
		else
		{
			this.DugmiciDole[2].gameObject.SetActive(false);
		}
		if (PlayerPrefs.HasKey("ImaFacebook"))
		{
			this.brojDugmica++;
			this.DugmiciDole[3].gameObject.SetActive(true);
		}
		else
		{
			this.DugmiciDole[3].gameObject.SetActive(false);
		}
		// The 2 counts the buttons that OnEnable does not toggle.
		this.brojDugmica += 2;
		this.DodajDugmiceUNiz();
	}
}
