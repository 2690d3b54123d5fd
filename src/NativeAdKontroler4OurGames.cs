using UnityEngine;

/// <summary>
/// The cross-promotion bubble: the rooms fill its picture and texts for one of the maker's other
/// games.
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

	/// <summary>
	/// Nothing in the game reads the type back.
	/// </summary>
	public void SetCurrentAdType (type adType) {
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
}
