namespace PuzzleData
{
	/// <summary>
	/// The shape of one side of a puzzle piece: a tab (ispupcenje), a hollow (udubljenje) or a
	/// straight edge (ravno) on the border of the picture. Two neighbours always meet with a tab
	/// against a hollow.
	/// </summary>
	public enum Strana {
		ispupcenje,
		udubljenje,
		ravno
	}
}
