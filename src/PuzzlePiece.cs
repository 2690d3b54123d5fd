/*
 * Drags and snaps puzzle pieces. Each piece is a child of a group transform named "par_NNN", and
 * the whole group moves together. On mouse down, this piece's misplaced siblings are split into
 * new groups, and then the group follows the cursor inside the camera view. On release, the next
 * Update finds nearby grid neighbours in other groups and lerps toward the matched group for 0.2
 * s. It then moves every child into that group and destroys the emptied group's root. Static state
 * on Puzzle (piece list, column count, z heights) links the instances.
 */
using UnityEngine;
using System.Collections.Generic;
using PuzzleData;

public class PuzzlePiece : MonoBehaviour {

	public Strana StrGore;
	public Strana StrDole;
	public Strana StrLevo;
	public Strana StrLesno;

	/// <summary>
	/// True while moving onto a valid snap target; cleared once the 0.2 s settle ends.
	/// </summary>
	bool bOKPos = true;
	bool bStartDrag = false;
	/// <summary>
	/// Cleared on release so that Update runs the snap phase instead of reading input. During a
	/// snap it is also cleared on every piece of the target group.
	/// </summary>
	bool bEnableDrag = true;

	Vector3 snapPos;
	
	Vector3 screenPoint;
	Vector3 offset;
	Vector3 offsetKomadicRoditelj;

	public Rotacija rotacija;

	public Vector3 curPosition;

	public int redniBroj;

	/// <summary>
	/// Seconds since release. It drives the lerp factor (backTime × 10) and ends the snap phase
	/// once it passes 0.2.
	/// </summary>
	float backTime;

	/// <summary>
	/// Search radius for snap candidates.
	/// </summary>
	float najbliza;
	float najbliza2;

	List<PuzzleData.PuzzlePieceData> SnapListOK = new List<PuzzleData.PuzzlePieceData>();
	List<PuzzleData.PuzzlePieceData> SnapList = new List<PuzzleData.PuzzlePieceData>();

	/// <summary>
	/// One grid step in world units. It turns column and row differences between group numbers into
	/// position offsets.
	/// </summary>
	float offsetPuzzle;

	GameObject pozadina2;
	float maxPomeranjeX;
	float maxPomeranjeY;

	bool bPozicioniranje;

	Transform par1;
	Transform par2;

	public float pomeranje;
	float startZPoz;

	// Use this for initialization
	void Start () 
	{
		pozadina2 = GameObject.Find ("pozadina2");

		// Background scale / 3 × 1.4; for example, a background 9 units wide gives 4.2.
		maxPomeranjeX = pozadina2.transform.localScale.x / 3 * 1.4f;
		maxPomeranjeY = pozadina2.transform.localScale.y / 3 * 1.4f;

		// All three values come from piece 0 only: spacing × scaleX, with the radius 5% larger
		// than one step. The same values are used for every piece.
		najbliza = Puzzle.AllPuzzlePieces [0].razmak * Puzzle.AllPuzzlePieces [0].scaleX * 1.05f;
		najbliza2 = Puzzle.AllPuzzlePieces [0].razmak * Puzzle.AllPuzzlePieces [0].scaleX * 1.05f;
		offsetPuzzle = Puzzle.AllPuzzlePieces [0].razmak * Puzzle.AllPuzzlePieces [0].scaleX;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// An exception anywhere in the frame is caught at the end, and the rest of that frame's
		// steps are skipped.
		try
		{
			if (bEnableDrag)
			{
				// Every piece's Update sees the same click; MouseBtnDown checks whether the
				// raycast hit this piece.
				if(Input.GetMouseButtonDown(0) && !bStartDrag)
				{
					MouseBtnDown();
				}
				
				// On release, the level controller's check runs first, then MouseStopDragItem
				// switches this piece into the snap phase.
				if(Input.GetMouseButtonUp(0) && bStartDrag)
				{
					// Proveri da li ce se komadici pod i spojiti
					if (PodesiKomade())
					{
						Debug.Log ("Pozicija");
					}
					MouseStopDragItem();
				}
			
				if(bStartDrag)
				{
					MouseDragItem ();
				}
			}


			if (!bEnableDrag)
			{
				backTime +=Time.deltaTime;

				// bPozicioniranje makes the target search run only on the first frame of the snap
				// phase.
				if (bPozicioniranje)
				{
					snapPos = Vector3.zero;

					if (najbliza2 > najbliza)
					{najbliza = najbliza2;}

					SnapListOK.Clear ();
					SnapList.Clear ();

					// Candidates lie within the radius in x and y (z is ignored) and belong to a
					// group other than this piece's.
					for(int i = 0; i < Puzzle.ukupanBrKom; i++)
					{
						if (i != redniBroj)
						{
							PuzzlePieceData pp = Puzzle.AllPuzzlePieces[i];

							float dist = Vector3.Distance(new Vector3(transform.position.x,transform.position.y,0), new Vector3(pp.TrenutnaPozicija.x,pp.TrenutnaPozicija.y,0));

							if (dist < najbliza && transform.parent != pp.komadic.transform.parent)
							{
								SnapList.Add(pp);
							}
						}
					}

					PuzzlePieceData PPD = Puzzle.AllPuzzlePieces[redniBroj];

					IspitajMogucnostSpajanja(PPD);

					// If this piece has no valid neighbour, each other member of its own group is
					// tried in turn, stopping at the first that finds one. PPD then refers to that
					// member, which feeds the snap offset below.
					if (SnapListOK.Count == 0)
					{
						// Nije pronadjen validan par koji treba spojiti
						// Prvo proveravamo da li komadic ima u okviru svog roditelja drugi koji bi on trebao da spoji
						List<PuzzlePieceData> lstPPD = new List<PuzzlePieceData>();
						for(int i = 0; i < Puzzle.ukupanBrKom; i++)
						{
							if (i != redniBroj)
							{
								PuzzlePieceData pp = Puzzle.AllPuzzlePieces[i];
								if (pp.komadic.transform.parent == PPD.komadic.transform.parent)
								{
									lstPPD.Add(pp);
								}
							}
						}

						bool ok = false;
						int z = 0;

						while (!ok && z < lstPPD.Count)
						{
							// Ispitivanje za komadice u okviru roditelja
							SnapListOK.Clear ();
							SnapList.Clear ();

							PPD = lstPPD[z];

							for(int i = 0; i < Puzzle.ukupanBrKom; i++)
							{
								if (i != PPD.redniBroj)
								{
									PuzzlePieceData pp = Puzzle.AllPuzzlePieces[i];
									
									float dist = Vector3.Distance(new Vector3(PPD.komadic.transform.position.x,
									                                          PPD.komadic.transform.position.y,0), 
									                              new Vector3(pp.TrenutnaPozicija.x,pp.TrenutnaPozicija.y,0));
									
									if (dist < najbliza && PPD.komadic.transform.parent != pp.komadic.transform.parent)
									{
										SnapList.Add(pp);
									}
								}
							}
							IspitajMogucnostSpajanja(PPD);
							z++;
							if (SnapListOK.Count != 0)
							{ok = true;}
						}
					}

					bOKPos = false;
					par1 = null;
					par2 = null;


					if (SnapListOK.Count > 0)
					{
						par1 = this.transform.parent;
						par2 = SnapListOK[0].komadic.transform.parent;

						// Snaps only if the first child of both groups has an enabled BoxCollider.
						if (par1.GetChild (0).GetComponent<BoxCollider> ().enabled && par2.GetChild (0).GetComponent<BoxCollider> ().enabled)
						{
							bOKPos = true;
							// The x and y here are recomputed from group numbers during the lerp;
							// the z, one step above the current minimum height, sets the merged
							// group's final height. The minimum is then raised so later snaps
							// stack higher.
							snapPos = SnapListOK[0].SnapOffset + SnapListOK[0].komadic.transform.localPosition - PPD.komadic.transform.localPosition;
							snapPos = new Vector3(snapPos.x, snapPos.y, Puzzle.minVisinaKomadica + Puzzle.KorakPomeranja);
							Puzzle.minVisinaKomadica += Puzzle.KorakPomeranja;
						}
					}

					

					bPozicioniranje = false;
				}
			
				if (bOKPos)
				{
					if (par2 != null)
					{
						// Freezes every piece of the target group while this group moves onto it.
						foreach (Transform par in par2)
						{
							par.GetComponent<PuzzlePiece>().bEnableDrag = false;
						}
					}

					if (PlayerPrefs.GetInt ("MuzikaOn", 1) == 1 && !GetComponent<AudioSource>().isPlaying)
					{
						GetComponent<AudioSource>().Play();
					}
					try
					{
						int rr;		// Pom promenljive za provere validnosti spajanja
						int ok;
						
						float dist;
						float dist1;

						// Group numbers come from "par_NNN" names: number % brojKomX is the column
						// and number / brojKomX is the row. For example, with brojKomX = 4, moving
						// par_6 (column 2, row 1) onto par_1 (column 1, row 0) gives par_1 +
						// (1·step, −1·step), so rows grow downward.
						rr = int.Parse(par1.name.Replace("par_", string.Empty));
						ok = int.Parse(par2.name.Replace("par_", string.Empty));
						
						float ax = ok % Puzzle.brojKomX;
						int ay = (int)Mathf.Floor(ok / Puzzle.brojKomX);
						
						float az = rr % Puzzle.brojKomX;
						int aw = (int)Mathf.Floor(rr / Puzzle.brojKomX);
						
						dist = az - ax;
						dist1 = aw - ay;
						
						snapPos = par2.position + new Vector3(dist * offsetPuzzle,
						                                      -dist1 * offsetPuzzle,0);
						
						// Lerp clamps its factor; backTime × 10 reaches 1 at 0.1 s, so the group
						// arrives before the 0.2 s cutoff.
						transform.parent.position = Vector3.Lerp (transform.parent.position, snapPos, backTime*10.0f);
					}
					catch{}
				}
			
				// After 0.2 s, the target group is unfrozen and this group's children are moved
				// into it. They are copied to a list first, because reparenting changes the
				// children being enumerated. Each child's local z is flattened, the old group is
				// destroyed, and the stacked z is applied.
				if (backTime > 0.2f)
				{
					if (par1 != null && par2 != null && bOKPos)
					{
						if (par2 != null)
						{
							foreach (Transform par in par2)
							{
								par.GetComponent<PuzzlePiece>().bEnableDrag = true;
							}
						}
						List<Transform> lstPar = new List<Transform>();
						foreach (Transform c in par1)  {
							lstPar.Add (c);
						}

						foreach (Transform c in lstPar)  {
							c.parent = par2;
							c.localPosition = new Vector3(c.localPosition.x,c.localPosition.y,0);
						}
						Destroy (par1.root.gameObject);
						par2.transform.position = new Vector3(par2.transform.position.x, par2.transform.position.y,snapPos.z);
					}

					// Input resumes for this piece whether or not a snap happened.
					bEnableDrag = true;
					bOKPos = false;
				}
			}
		}
		catch
		{

		}
	}

	/// <summary>
	/// Appends to SnapListOK each SnapList candidate that is apd's true grid neighbour on the side
	/// where it lies, and sets that candidate's SnapOffset. The larger of |dx| and |dy| picks
	/// horizontal or vertical. Sequence numbers must then differ by 1 within the same row, or by
	/// brojKomX. For example, if apd is at x=0 and pp at x=1.2 with equal y, apd (n) is accepted
	/// only if pp is n+1 in the same row. Callers clear SnapListOK first. Nothing is added if apd's
	/// group has a parent, and candidates whose group has a parent are skipped.
	/// </summary>
	private void IspitajMogucnostSpajanja(PuzzleData.PuzzlePieceData apd)
	{
		if (apd.komadic.transform.parent.parent != null)
		{
			Debug.Log ( apd.komadic.transform.parent.parent.name);
			return;
		}

		foreach (PuzzlePieceData pp in SnapList)
		{		

			if (pp.komadic.transform.parent.parent != null)
			{
				Debug.Log (pp.komadic.transform.parent.parent.name);
				continue;
			}

			
			float x = apd.TrenutnaPozicija.x - pp.TrenutnaPozicija.x;
			float y = apd.TrenutnaPozicija.y - pp.TrenutnaPozicija.y;

			float mx = Mathf.Abs(x);
			float my = Mathf.Abs (y);

			Vector3 snapOffset;
			
			if ( mx > my)
			{
				if (x < 0)
				{
					// leva
					if (apd.redniBroj == pp.redniBroj - 1 && apd.redY == pp.redY)
					{
						snapOffset = pp.TrenutnaPozicijaRoditelja + new Vector3(-pp.razmak*pp.scaleX,0,0);
						SnapListOK.Add(pp);
						pp.SnapOffset = snapOffset;

					}
				}
				else if (apd.redniBroj == pp.redniBroj + 1 && apd.redY == pp.redY)
				{
					// desna
					snapOffset = pp.TrenutnaPozicijaRoditelja + new Vector3(pp.razmak*pp.scaleX,0,0);
					SnapListOK.Add(pp);
					pp.SnapOffset = snapOffset;
				}
			}
			else
			{
					if (y > 0)
					{
						// gore
						if (apd.redniBroj == pp.redniBroj - Puzzle.brojKomX)
						{
							snapOffset = pp.TrenutnaPozicijaRoditelja + new Vector3(0,pp.razmak*pp.scaleY,0);
							SnapListOK.Add(pp);
							pp.SnapOffset = snapOffset;
						}
					}
					else if (apd.redniBroj == pp.redniBroj + Puzzle.brojKomX)
					{
						// dole
						snapOffset = pp.TrenutnaPozicijaRoditelja + new Vector3(0,-pp.razmak*pp.scaleY,0);
						SnapListOK.Add(pp);
						pp.SnapOffset = snapOffset;
					}
			}
		}
	}

	/// <summary>
	/// Starts a drag only when the ray hits an object with this piece's name whose BoxCollider is
	/// enabled. It first regroups misplaced siblings. It then records the cursor-to-group offset at
	/// the group's screen depth so the group does not jump, and saves the group's z to restore on
	/// release.
	/// </summary>
	private void MouseBtnDown()
	{
		RaycastHit hit = new RaycastHit ();

		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
		{
			if (hit.transform.name == this.gameObject.name &&
			    GameObject.Find (this.gameObject.name).transform.GetComponent<BoxCollider>().enabled == true)
			{

				ProveraPogresnoSpojeno();
				
				bStartDrag = true;

				screenPoint = Camera.main.WorldToScreenPoint(transform.parent.position);
				offset = transform.parent.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));


				startZPoz = transform.parent.position.z;

				// Each drag gets a z one step below the last. For example, a max of -10 with step
				// 1 gives -11; once max − step would fall below -990, it stays at -990.
				pomeranje = (Puzzle.maxVisinaKomadica - Puzzle.KorakPomeranja < -990f) ? -990f: Puzzle.maxVisinaKomadica - Puzzle.KorakPomeranja;
				Puzzle.maxVisinaKomadica = pomeranje;
			}   
		}
	}

	// Provera da li je neki komadic pogresno dodat parentu
	private void ProveraPogresnoSpojeno()
	{
		// Checks each child of this piece's group against the position its grid number implies. A
		// child that is off by more than 0.1 in x or y moves into a new group of its own, named
		// "par_NNN" and tagged Respawn, at its current position. The old group is destroyed if it
		// ends up empty.
		Transform pom = transform.parent;
		List<Transform> lstPogresnoSpojeni = new List<Transform>();
		foreach (Transform child in pom) 
		{
			int rr = int.Parse(pom.name.Replace("par_", string.Empty));
			string sp = child.name.Replace("pp_r","");
			
			// The child number is the three characters that follow "pp_r" in the name.
			int ok = int.Parse(sp.Substring(0,3));
			
			float ax = rr % Puzzle.brojKomX;
			int ay = (int)Mathf.Floor(rr / Puzzle.brojKomX);
			
			float az = ok % Puzzle.brojKomX;
			int aw = (int)Mathf.Floor(ok / Puzzle.brojKomX);
			
			float dist = az - ax;
			float dist1 = aw - ay;
			
			// This is zero when the child sits at group position + (column difference · step, −row
			// difference · step). For example, with brojKomX 4, child 6 in group par_5 should sit
			// one step to the right of the group.
			Vector3 test = pom.position - child.position + new Vector3(dist * offsetPuzzle, -dist1 * offsetPuzzle,0);

			if (Mathf.Abs (test.x) > 0.1f || Mathf.Abs (test.y) > 0.1f)
			{
				Debug.Log ("GRESKA U POZICIJI     " + child.name + "         " + test);
				lstPogresnoSpojeni.Add(child);
			}
		}

		foreach (Transform child in lstPogresnoSpojeni)
		{
			string sp = child.name.Replace("pp_r","");
			int n = int.Parse(sp.Substring(0,3));

			Transform oldPar = transform.parent;

			GameObject par = new GameObject("par_" + n.ToString().PadLeft(3,'0'));
			par.tag = "Respawn";
			par.transform.position=child.transform.position;

			child.transform.parent = par.transform;
			if (oldPar.childCount == 0)
			{
				Destroy (oldPar.gameObject);
			}
		}
	}

	/// <summary>
	/// Moves the group to the cursor plus the grab offset at z = pomeranje. The move happens only
	/// if this piece stays inside the camera viewport, allowing it to pass the edges by 1/8 of its
	/// width and 1/7 of its height.
	/// </summary>
	void MouseDragItem()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		//kolizija sa kockama koje su van radnog prostora
		float c1 = transform.parent.GetChild (0).position.x;
		float c2 = transform.parent.GetChild (0).position.x;
		float r1 = transform.parent.GetChild (0).position.y;
		float r2 = transform.parent.GetChild (0).position.y;
		
		for (int i = 0; i < transform.parent.childCount;i++)
		{
			if (c1 > transform.parent.GetChild (i).position.x){c1 = transform.parent.GetChild (i).position.x;}
			if (r1 > transform.parent.GetChild (i).position.y){r1 = transform.parent.GetChild (i).position.y;}
			
			if (c2 < transform.parent.GetChild (i).position.x){c2 = transform.parent.GetChild (i).position.x;}
			if (r2 < transform.parent.GetChild (i).position.y){r2 = transform.parent.GetChild (i).position.y;}
		}

		// If any bound fails, the group keeps last frame's position.
		if (Camera.main.ViewportToWorldPoint(Vector3.zero).x + gameObject.GetComponent<Renderer>().bounds.size.x/2 -
		    gameObject.GetComponent<Renderer>().bounds.size.x/8 <= curPosition.x)
		{
			if (Camera.main.ViewportToWorldPoint(Vector3.one).x - gameObject.GetComponent<Renderer>().bounds.size.x/2 + 
			    gameObject.GetComponent<Renderer>().bounds.size.x/8 >= curPosition.x)
			{
				if (Camera.main.ViewportToWorldPoint(Vector3.zero).y +gameObject.GetComponent<Renderer>().bounds.size.y/2 - gameObject.GetComponent<Renderer>().bounds.size.y/7 <= curPosition.y)
				{
					if (Camera.main.ViewportToWorldPoint(Vector3.one).y - gameObject.GetComponent<Renderer>().bounds.size.y/2 + gameObject.GetComponent<Renderer>().bounds.size.y/7 >= curPosition.y)
					{
						transform.parent.position = new Vector3(curPosition.x,curPosition.y,pomeranje);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Ends the drag and hands control to the snap phase. Resetting backTime restarts the snap
	/// timer, and multi-piece groups return to the z they had when grabbed.
	/// </summary>
	void MouseStopDragItem()
	{
		bStartDrag = false;
		backTime = 0f;

		if (transform.parent.childCount > 1)
		{transform.parent.position = new Vector3 (transform.parent.position.x,transform.parent.position.y,startZPoz);}

		bEnableDrag = false;

		bPozicioniranje = true;

		Vector2 globalOffset = new Vector2(0,0);

		for (int i = 0; i < transform.parent.childCount;i++)
		{
			Vector3 pom = transform.parent.GetChild(i).position;

			// For each child, the distance past the limits set in Start; below the x axis, the y
			// limit is 0.7 of its value.
			float mx = Mathf.Abs (pom.x) - maxPomeranjeX;
			float my = Mathf.Abs (pom.y) - maxPomeranjeY;
			if (pom.y < 0)
			{
				my = Mathf.Abs (pom.y) - maxPomeranjeY * 0.7f;
			}

			if (mx > 0)
			{
				if (globalOffset.x < mx){globalOffset.x = mx;}
			}
			else
			{
				mx = 0;
			}
			
			if (my > 0)
			{
				if (globalOffset.y < my){globalOffset.y = my;}
			}
			else
			{
				my = 0;
			}
		}

	}

	/// <summary>
	/// Calls the Puzzle component on the object named empty_LevelControl; Update only logs when it
	/// returns true.
	/// </summary>
	private bool PodesiKomade()
	{
		return GameObject.Find ("empty_LevelControl").GetComponent<Puzzle> ().ProveriPozicijuKomada ();
	}
}
