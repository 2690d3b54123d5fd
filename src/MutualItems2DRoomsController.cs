using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// The HUD shared by the four rooms of the main scene: the energy buttons, the active-room marks,
/// the new-item badges, the discount buttons, the level number and bars, and the pet's date of
/// birth and size. SceneMainController sets the static reference.
/// </summary>
public class MutualItems2DRoomsController : MonoBehaviour {

	public static MutualItems2DRoomsController mutualItems2DRoomsController;

	public GameObject dugmiciEnergije;

	public GameObject aktivnaSobaDnevna;
	public GameObject aktivnaSobaKuhinja;
	public GameObject aktivnaSobaKupatilo;
	public GameObject aktivnaSobaSpavanje;
	public DugmeSoba duggmeDnevna;
	public DugmeSoba duggmeKuhinja;
	public DugmeSoba duggmeKupatilo;
	public DugmeSoba duggmeSpavaca;

	// Badges with the number of new items on child 1.
	public GameObject notifDressUp;
	public GameObject notifDecor;

	public GameObject disccountDugme;
	public GameObject disccountDugmeKupatilo;

	public TextMesh LevelNumberGlavaScenaTXT;
	public TextMesh LevelNumberGlavaScenaTXTSenka;
	public Animator ZvezdicaAnim;
	public Animator levelAnim;
	public Image progressFillImage;
	public Image radialFillImage;

	// The pet's birthday (day and month) and one object for each size, 1 to 4.
	public TextMesh datumRodjenjaTXT;
	public GameObject[] velicinePande;

	/// <summary>
	/// Shows the day and month the pet was born and its size (VelicinaPande). The birth date is the
	/// first time this runs, kept under DatumRodjenja as DateTime.ToBinary, like the game's other
	/// times.
	/// </summary>
	public void SetDateOfBirthAndSize(){
		if (!PlayerPrefs.HasKey("DatumRodjenja")) {
			PlayerPrefs.SetString("DatumRodjenja", DateTime.Now.ToBinary().ToString());
		}
		DateTime datumRodjenja = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("DatumRodjenja")));
		datumRodjenjaTXT.text = datumRodjenja.Day.ToString("00") + "." + datumRodjenja.Month.ToString("00") + ".";

		int velicina = PlayerPrefs.GetInt("VelicinaPande", 1);
		for (int i = 0; i < velicinePande.Length; i++) {
			velicinePande[i].SetActive(i == velicina - 1);
		}
	}
}
