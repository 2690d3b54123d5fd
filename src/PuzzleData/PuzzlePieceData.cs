/*
 * Holds one puzzle piece's grid numbers, spacing, scale, four edge values and scene object. It
 * also exposes the world positions of the object and of its parent as properties. The constructor
 * copies the sequence number into the object's PuzzlePiece component, and PuzzlePiece uses that
 * number to index Puzzle.AllPuzzlePieces.
 */
using UnityEngine;
using PuzzleData;

namespace PuzzleData
{
	public class PuzzlePieceData
	{
	public GameObject komadic;
	public Vector3 PocetnaPozicija;
	public int redniBroj;
		public int redX;
		public int redY;
		public float razmak;
		public float scaleX;
		public float scaleY;

		public Strana StrGore;
		public Strana StrDole;
		public Strana StrLevo;
		public Strana StrDesno;

		public Vector3 ZadataPozicijaRoditelja = new Vector3 (0f, 0f, 0f);
		public Vector3 PocetnaPozicijaRoditelja = new Vector3 (0f, 0f, 0f);

		/// <summary>
		/// Set by PuzzlePiece when a grid neighbour is matched: the neighbour's parent position
		/// shifted by one piece spacing toward the dragged piece.
		/// </summary>
		public Vector3 SnapOffset;

		public PuzzlePieceData(GameObject _komadic, Vector3 _PocetnaPozicija, int _redniBroj, int _redX, int _redY, float _razmak, 
							   float _scaleX, float _scaleY, Strana _StrGore, Strana _StrDole, Strana _StrLevo, Strana _StrDesno){
					komadic = _komadic;
					PocetnaPozicija = _PocetnaPozicija;
					redniBroj = _redniBroj;
					redX = _redX;
					redY = _redY;
					razmak = _razmak;
					scaleX = _scaleX;
					scaleY = _scaleY;
			
					StrGore = _StrGore;
					StrDole = _StrDole;
					StrLevo = _StrLevo;
					StrDesno = _StrDesno;
					// The object must already carry a PuzzlePiece component.
					komadic.GetComponent<PuzzlePiece>().redniBroj = redniBroj;
		}

		public Vector3 TrenutnaPozicija
		{
			get{return komadic.transform.position;}
			set{
				
				try{
					komadic.transform.position=value;
			}
				catch (System.Exception ex){}

			}
		}

		public Vector3 TrenutnaPozicijaRoditelja
		{
			get{return komadic.transform.parent.position;}
			set{
				
				try{
					komadic.transform.parent.position=value;
				}
				catch (System.Exception ex){}
				
			}
		}


	}
}
