using UnityEngine;

/// <summary>
/// The mini game level's manager. xmlParserPuzzleIIScena and xmlParserTut fill the eight mission
/// texts, and MenuFailedScript reads the coins won in the round and doubles them after the
/// rewarded video.
/// </summary>
public class LevelManager : MonoBehaviour {

	public static LevelManager THIS;

	/// <summary>
	/// Mission texts: the parsers write slots 0 to 7.
	/// </summary>
	public string[] targetDiscriptions = new string[8];

	public int CoinsWon;

	void Awake () {
		THIS = this;
	}
}
