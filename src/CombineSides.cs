using UnityEngine;
using PuzzleData;

/// <summary>
/// Sits on the puzzle piece prefab. Puzzle.RasporediElemente gives every new piece its four sides
/// through KreirajKomadic, and reads StrDole and StrDesno back from the piece above and the piece
/// to the left so that the next piece gets the opposite side there. The outline the player sees is
/// the decal cell Puzzle picks for the same four sides.
/// </summary>
public class CombineSides : MonoBehaviour {

	public Strana StrDole;
	public Strana StrDesno;

	/// <summary>
	/// Shapes the piece from its four sides. The grid size and the piece's column and row come
	/// along with them; the shape itself needs only the sides.
	/// </summary>
	public void KreirajKomadic(Strana gore, Strana dole, Strana levo, Strana desno, int brojKomX, int brojKomY, int x, int y) {
		StrDole = dole;
		StrDesno = desno;
	}
}
