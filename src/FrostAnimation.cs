using UnityEngine;

/// <summary>
/// Sits on the HUD camera and fades the frost overlay in behind a dialog and out again. The fade
/// uses real time, so it also runs while a dialog has stopped the game's time.
/// </summary>
public class FrostAnimation : MonoBehaviour {

	public SpriteRenderer frost;
	public float trajanjeAnimacije = 0.3f;

	bool animira = false;
	float pocetakAnimacije;
	float pocetnaAlfa;
	float krajnjaAlfa;

	public void PrikaziFrost(){
		PokreniAnimaciju(1f);
	}

	public void SkloniFrost(){
		PokreniAnimaciju(0f);
	}

	public void PrikaziFrostInstant(){
		animira = false;
		frost.gameObject.SetActive(true);
		PostaviAlfu(1f);
	}

	public void SkloniFrostInstant(){
		animira = false;
		PostaviAlfu(0f);
		frost.gameObject.SetActive(false);
	}

	void PokreniAnimaciju(float alfa){
		frost.gameObject.SetActive(true);
		pocetnaAlfa = frost.color.a;
		krajnjaAlfa = alfa;
		pocetakAnimacije = Time.realtimeSinceStartup;
		animira = true;
	}

	void Update(){
		if (!animira) {
			return;
		}
		float t = 1f;
		if (trajanjeAnimacije > 0f) {
			t = Mathf.Clamp((Time.realtimeSinceStartup - pocetakAnimacije) / trajanjeAnimacije, 0f, 1f);
		}
		PostaviAlfu(Mathf.Lerp(pocetnaAlfa, krajnjaAlfa, t));
		if (t >= 1f) {
			animira = false;
			// Hidden once fully faded out.
			if (krajnjaAlfa <= 0f) {
				frost.gameObject.SetActive(false);
			}
		}
	}

	void PostaviAlfu(float alfa){
		Color boja = frost.color;
		boja.a = alfa;
		frost.color = boja;
	}
}
