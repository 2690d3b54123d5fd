using UnityEngine;

/// <summary>
/// The cross-promotion bubble: the rooms fill its picture and texts for one of the maker's other
/// games, and a tap on it asks the host to open that game.
/// </summary>
public class NativeAdKontroler4OurGames : MonoBehaviour {

	public enum type {
		Emma,
		Masha,
		Tooth,
		Oscar
	}

	public SpriteRenderer slika;
	public TextMesh callToActionText;
	public TextMesh titleText;

	type currentAdType;

	/// <summary>
	/// The package of each game, in the order of type, as MiniGamesScreenController opens them.
	/// </summary>
	static string[] paketi = new string[] {"com.mycatemma.virtualpet", "com.mashathedog.myvirtualpet", "com.mytooth.virtualpet", "com.oscarthecat.myvirtualpet"};

	public void SetCurrentAdType (type adType) {
		currentAdType = adType;
	}

	public void UcitajSliku (Sprite sprite) {
		slika.sprite = sprite;
	}

	public void UcitajCallToActionText (string text) {
		callToActionText.text = text;
	}

	public void UcitajTitle (string text) {
		titleText.text = text;
	}

	/// <summary>
	/// Called by the bubble's button.
	/// </summary>
	public void KliknuoNaReklamu () {
		if (Komunikacija.mainComunication != null) {
			Komunikacija.mainComunication.OtvoriExternuIgru (paketi[(int)currentAdType]);
		}
	}
}
