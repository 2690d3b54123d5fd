/*
 * Moves the object along a quadratic Bezier arc from its spawn point to a random point near (100,
 * -4), then destroys it. Setuj_Bezijera computes the control point and a speed factor chosen by
 * clone name. Update advances the curve parameter each frame until the end is reached.
 */
using UnityEngine;

public class PadajHrano : MonoBehaviour
{
	private float BezierTime;

	private float ControllX;
	private float ControllY;
	private float CurveX;
	private float CurveY;

	private float StartX;
	private float StartY;
	private float EndX;
	private float EndY;


	private Vector3 Pocetna;

	private float zPozicija;

	private float zoffset;

	private bool skace;
	private Transform tTrans;

	private Vector3 krajnja_pozicija ;

	private float normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1;

	void Start ()
	{
		tTrans = transform;
		Pocetna = transform.position;

		// The end point lies at x in 99 to 101 and y in -3.94 to -3.85.
		krajnja_pozicija = new Vector3 (100 + Random.Range(-1f, 1f), (-4) + Random.Range(0.06f , 0.15f), 0);

		Debug.Log ("pocinje da skace na " + krajnja_pozicija);

		Setuj_Bezijera ();
	}


	void Setuj_Bezijera ()
	{
		BezierTime = 0;


		StartX = (tTrans.position.x) + 0;
		StartY = (tTrans.position.y) + 0;
		EndX = (krajnja_pozicija.x) + 0;
		EndY = (krajnja_pozicija.y) + 0;

		// Dividing by a negative number pulls the control point toward the end. For start x 0, end
		// x 100 and divisor -1.5, ControllX is 66.7. ControllY rises above the start: for start y
		// 2 and end y -3.9, it is 5.93.
		ControllX = StartX + (StartX - EndX) / Random.Range(-1.3f , -1.7f);
		ControllY = StartY + (StartY - EndY) / (1.5f);

		// Each listed clone name sets its own speed; unlisted names keep 1, so the arc takes about
		// one second.
		if (tTrans.name == "Hrana0(Clone)" || tTrans.name == "Hrana1(Clone)") {
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.4f;
		} else if (tTrans.name == "Hrana2(Clone)" || tTrans.name == "Hrana3(Clone)") {
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.5f;
		} else if (tTrans.name == "Hrana4(Clone)" || tTrans.name == "Hrana5(Clone)") {
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.7f;
		} else if (tTrans.name == "Hrana6(Clone)" || tTrans.name == "Hrana7(Clone)") {
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 2f;
		}

		skace = true;
	}


	
	void Update ()
	{
		if (skace) {
			// With factor 2, BezierTime reaches 1 after about 0.5 seconds; z comes from zPozicija,
			// which stays 0.
			BezierTime += (normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace * Time.deltaTime);

			CurveX = (1 - BezierTime) * (1 - BezierTime) * StartX + 2 * BezierTime * (1 - BezierTime) * ControllX + BezierTime * BezierTime * EndX;
			CurveY = (1 - BezierTime) * (1 - BezierTime) * StartY + 2 * BezierTime * (1 - BezierTime) * ControllY + BezierTime * BezierTime * EndY;

			tTrans.position = new Vector3 (CurveX, CurveY, zPozicija);

			// If one frame steps past the 0.15 window, BezierTime passes 1 and the curve keeps
			// descending when the start is above the end. The y < -4 test then ends the motion.
			if ((((Mathf.Abs (tTrans.transform.position.x - krajnja_pozicija.x) < 0.15f)) && (Mathf.Abs (tTrans.transform.position.y - krajnja_pozicija.y) < 0.15f)) || tTrans.transform.position.y < -4) {
				Debug.Log ("zavrsio skok");
				skace = false;
				tTrans.transform.position = krajnja_pozicija;
				gameObject.SetActive (false);
				Destroy (gameObject);
			}
		}
	}

}
