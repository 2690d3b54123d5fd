using UnityEngine;

/// <summary>
/// Shows the current coins in the teeth and shower scenes. The scene controller sets coinsSetter.
/// </summary>
public class CoinsSetter : MonoBehaviour {

	public static CoinsSetter coinsSetter;

	public TextMesh brojCoinaTXT;

	void OnEnable(){
		OsveziBrojKoina();
	}

	public void OsveziBrojKoina(){
		if (brojCoinaTXT != null) {
			brojCoinaTXT.text = CoinsDiamondsController.VratiBrojCoina().ToString();
		}
	}
}
