/// <summary>
/// Puzzle settings. Puzzle.Init takes the number of pieces across from here by puzzleMode (0 easy,
/// 1 hard); the number of rows follows from the picture's aspect ratio.
/// </summary>
public static class Podesavanja {

	public static int dimenzijaPuzleEasy = 4;
	public static int dimenzijaPuzleHard = 6;
}
