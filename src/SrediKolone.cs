/*
 * Places four column transforms once at Start along the visible width of the HUD camera. The outer
 * two sit 0.7 world units in from each screen edge, and the inner two split that span into thirds.
 * Each column keeps its y and z.
 */
using UnityEngine;

public class SrediKolone : MonoBehaviour {

	public Transform[] kolone;

	public SrediKolone()
	{
	}

	private void Start()
	{
		float num = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(new Vector3(0f, 0f, 0f)).x;
		float num2 = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(new Vector3((float)Screen.width, 0f, 0f)).x;
		float num3 = num + 0.7f;
		float num4 = num2 - 0.7f;
		// Example: screen edges at -5 and 5 give outer columns at -4.3 and 4.3 and inner columns
		// at about -1.43 and 1.43.
		float num5 = num3 + (num4 - num3) / 3f;
		float num6 = num4 - (num4 - num3) / 3f;
		this.kolone[0].position = new Vector3(num3, this.kolone[0].position.y, this.kolone[0].position.z);
		this.kolone[1].position = new Vector3(num5, this.kolone[1].position.y, this.kolone[1].position.z);
		this.kolone[2].position = new Vector3(num6, this.kolone[2].position.y, this.kolone[2].position.z);
		this.kolone[3].position = new Vector3(num4, this.kolone[3].position.y, this.kolone[3].position.z);
	}
}
