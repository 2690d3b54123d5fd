/*
 * Flings the object along a quadratic Bezier arc from where it starts to a random landing point.
 * Start picks the landing point and calls Setuj_Bezijera to fix the curve points and speed. Update
 * then advances the curve each frame and snaps the object onto the point once it is near or has
 * dropped too low.
 */
using UnityEngine;

public class PadajPotion : MonoBehaviour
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
	
	private float zPozicija = 0;
	
	private float zoffset =  0;
	
	private bool skace;
	
	private Transform tTrans;
	private Vector3 krajnja_pozicija;
	private float normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1f;

	void Start () 
	{
		tTrans = transform;

		//inicijalizacija pocetne pozicije
		Pocetna = transform.position;
		
		//inicijalizacija krajnje pozicije skoka
		krajnja_pozicija = new Vector3(100f + Random.Range(-1f, 1f),  -4 + Random.Range(0.06f, 0.15f), 0f);
		
		Debug.Log("pocinje da skace na " + krajnja_pozicija);
		
		Setuj_Bezijera();
	}

	void Setuj_Bezijera ()
	{
		BezierTime = 0;  	
		
		StartX = tTrans.position.x;
		StartY = tTrans.position.y; 
		EndX = krajnja_pozicija.x;
		EndY = krajnja_pozicija.y;
		// A negative divisor pulls control x 59 to 77 percent of the way toward the end. For y, a
		// start of 0 and an end of -4 put the control point at +2.67, so the arc rises first.
		ControllX = StartX + (StartX - EndX) / Random.Range(-1.3f,-1.7f);
		ControllY = StartY + (StartY - EndY) / 1.5f;

        #region normalizacija brzine po sloju
		// Larger factors finish sooner: 2 ends the arc in about half a second, the default 1 in
		// about one.
		if (this.name == "Hrana0(Clone)"){
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.4f;
		}else if(this.name == "Hrana1(Clone)"){
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.5f;
		}else if(this.name == "Hrana2(Clone)"){
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.7f;
		}else if(this.name == "Hrana3(Clone)"){
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 2f;
		}
		#endregion

		skace = true;
	}
	
	void Update ()
	{
		if(skace){
			BezierTime = BezierTime + normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace*Time.deltaTime;
			
			CurveX = (1 - BezierTime) * (1 - BezierTime) * StartX + 2f * BezierTime * 
				(1 - BezierTime) * ControllX + BezierTime * BezierTime * EndX ;
			CurveY = (1 - BezierTime) * (1 - BezierTime) * StartY + 2f * BezierTime * 
				(1 - BezierTime) * ControllY + BezierTime * BezierTime * EndY ;
			
			tTrans.position = new Vector3(CurveX,CurveY,zPozicija);
			
			if(Mathf.Abs(transform.position.x-krajnja_pozicija.x)<0.15f && Mathf.Abs(transform.position.y - krajnja_pozicija.y)<0.15f || transform.position.y<-4.02f){
				Debug.Log("zavrsio skok");
				skace=false;
				transform.position = krajnja_pozicija;
			}
		}
	}
}
