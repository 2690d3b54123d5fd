using UnityEngine;
using Xunit;
using Zadaci = MisijeGlavnaKontrola.Zadaci;

public class MissionTests : EngineTest {

	HudScena h;
	MisijeGlavnaKontrola misije;
	KontrolaZadataka kontrola;
	GameObject znak;

	// The missions as the scene lists them (list index: id): 0 the first entry (one task), 1 the photo
	// mission 47 (three different tasks), 2 a mission of two like tasks, and optionally 3 one more.
	void Scena(bool cetvrta = false) {
		h = HudScena.Napravi();
		misije = new GameObject("MisijeGlavnaKontrola").AddComponent<MisijeGlavnaKontrola>();
		misije.spisakZadataka = new MisijeGlavnaKontrola.ZadaciFinalno();
		misije.spisakZadataka.Add(new Zadaci { ime_zadatka = "prviUlaz", idmisije = 0, samoJedanZadatak = true, brojMisijaKojeTrebaIzvrsiti = 1, brojDijamanata = 50 });
		misije.spisakZadataka.Add(new Zadaci { ime_zadatka = "fotografisanje", idmisije = 47, viseRazlicitihZadataka = true, brojMisijaKojeTrebaIzvrsiti = 3, brojDijamanata = 100 });
		misije.spisakZadataka.Add(new Zadaci { ime_zadatka = "kupanje", idmisije = 7, viseIstihZadataka = true, brojMisijaKojeTrebaIzvrsiti = 2, brojDijamanata = 70 });
		if (cetvrta) {
			misije.spisakZadataka.Add(new Zadaci { ime_zadatka = "zubi", idmisije = 41, samoJedanZadatak = true, brojMisijaKojeTrebaIzvrsiti = 1, brojDijamanata = 30 });
		}
		kontrola = Iskljucen<KontrolaZadataka>("KontrolaZadatakaMisija");
		kontrola.sliderHolder = new GameObject("sliderHolder").transform;
		kontrola.sliderHolder.SetParent(h.Ekrani[(int)FullScreenController.uloga.MisijeEkran].transform);
		znak = new GameObject("brojNeSakupljenih");
		kontrola.brojNeSakupljenihMisija = new[] { znak };
		kontrola.gameObject.SetActive(true);
		KontrolaZadataka.kontrolaMisija = kontrola;
		h.Ekrani[(int)FullScreenController.uloga.MisijeEkran].AddComponent<MisijaEkran>();
		CoinsDiamondsController.PostaviBrojCoina(1000);
	}

	// A mission's row, as the prefab Misije/DugmeMisije gives it once DodajDugme has named it (the
	// prefab is art: not written).
	GameObject Red(int misija) {
		GameObject red = Objekat("MisijaDugme" + misija, kontrola.sliderHolder);
		red.AddComponent<RectTransform>();
		red.AddComponent<Animator>();
		h.Dugme("CollectDugme" + misija, red.transform).AddComponent<Animator>();
		return red;
	}

	[Fact]
	public void J24_APhotoDressUpAndShareFinishTheMissionAndCollectingPaysIt() {
		Scena();
		kontrola.PodesiMisije();
		misije.IspunjenZadatak(47, 1, 1);
		misije.IspunjenZadatak(47, 1, 2);
		Assert.False(znak.activeSelf);
		misije.IspunjenZadatak(47, 1, 3);
		Assert.Equal("ispunjen", global::PlayerPrefs.GetString("zadatak1"));
		Assert.True(znak.activeSelf);

		Red(0);
		GameObject red1 = Red(1);
		Red(2);
		ScreenFlowController.screenFlowController.UpaliMisijeEkran();
		h.Tapni(GameObject.Find("CollectDugme1"));
		Engine.RunSeconds(1f);

		Assert.Equal(1100, CoinsDiamondsController.VratiBrojCoina());
		Assert.True(global::PlayerPrefs.HasKey("pokupioNagradu1"));
		Assert.False(red1);
		Assert.Equal(2, kontrola.sliderHolder.childCount);
		Assert.False(znak.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void OnlyTheFirstThreeUncollectedMissionsCountAndEachTaskCountsOnce() {
		Scena(true);
		kontrola.PodesiMisije();
		misije.IspunjenZadatak(41, 1, 41);
		Assert.Equal(0, global::PlayerPrefs.GetInt("zubi"));
		misije.IspunjenZadatak(47, 1, 2);
		misije.IspunjenZadatak(47, 1, 2);
		Assert.Equal(1, global::PlayerPrefs.GetInt("fotografisanje"));
		misije.IspunjenZadatak(7, 5, 7);
		Assert.Equal(2, global::PlayerPrefs.GetInt("kupanje"));
		Assert.True(global::PlayerPrefs.HasKey("zadatak2"));

		Red(0);
		Red(1);
		Red(2);
		ScreenFlowController.screenFlowController.UpaliMisijeEkran();
		h.Tapni(GameObject.Find("CollectDugme2"));
		Engine.RunSeconds(0.6f);
		Assert.Equal(1070, CoinsDiamondsController.VratiBrojCoina());

		// The next entry to the main scene gives the collected mission's place to the fourth.
		kontrola.PodesiMisije();
		misije.IspunjenZadatak(41, 1, 41);
		Assert.True(global::PlayerPrefs.HasKey("zadatak3"));
	}
}
