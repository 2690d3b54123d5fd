/*
 * Checks the missions: task reports through IspunjenZadatak, the unclaimed-reward badge, the
 * missions screen's rows and collecting a reward. Scena builds the HUD scene, a
 * MisijeGlavnaKontrola with three or four missions, and a KontrolaZadataka wired before it runs,
 * and registers the row prefab the screen's rows are made from. Each test calls PodesiMisije
 * before reporting tasks, then reads results from PlayerPrefs keys, the coin count and the rows
 * under sliderHolder.
 */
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
		misije.spisakZadataka.Add(new Zadaci { ime_zadatka = "fotografisanje", idmisije = 47, xmlBrojZaImeMisije = 47, viseRazlicitihZadataka = true, brojMisijaKojeTrebaIzvrsiti = 3, brojDijamanata = 100 });
		misije.spisakZadataka.Add(new Zadaci { ime_zadatka = "kupanje", idmisije = 7, viseIstihZadataka = true, brojMisijaKojeTrebaIzvrsiti = 2, brojDijamanata = 70 });
		if (cetvrta) {
			misije.spisakZadataka.Add(new Zadaci { ime_zadatka = "zubi", idmisije = 41, samoJedanZadatak = true, brojMisijaKojeTrebaIzvrsiti = 1, brojDijamanata = 30 });
		}
		// The control is activated only after its fields are set.
		kontrola = Iskljucen<KontrolaZadataka>("KontrolaZadatakaMisija");
		kontrola.sliderHolder = new GameObject("sliderHolder").transform;
		// sliderHolder sits under the missions screen, so rows appear on that screen.
		kontrola.sliderHolder.SetParent(h.Ekrani[(int)FullScreenController.uloga.MisijeEkran].transform);
		znak = new GameObject("brojNeSakupljenih");
		kontrola.brojNeSakupljenihMisija = new[] { znak };
		kontrola.xmlParser = kontrola.gameObject.AddComponent<xmlParserText>();
		kontrola.gameObject.SetActive(true);
		KontrolaZadataka.kontrolaMisija = kontrola;
		h.Ekrani[(int)FullScreenController.uloga.MisijeEkran].AddComponent<MisijaEkran>();
		CoinsDiamondsController.PostaviBrojCoina(1000);

		// A mission's row (the prefab Misije/DugmeMisije): its texts, progress bar, reward graphics
		// and collect button.
		GameObject red = Objekat("DugmeMisije", null, false);
		red.AddComponent<RectTransform>();
		red.AddComponent<Animator>();
		PodesiDugmeZaMisije p = red.AddComponent<PodesiDugmeZaMisije>();
		p.grafikaNijeUzetaNagrada = Objekat("nijeUzeta", red.transform);
		p.grafikaUzetaNagrada = Objekat("uzeta", red.transform);
		p.loaderBar = Komponenta<UnityEngine.UI.Image>("loaderBar", red.transform);
		p.imeMisije2TXT = Komponenta<UnityEngine.UI.Text>("ime", red.transform);
		p.loaderOdnos2TXT = Komponenta<UnityEngine.UI.Text>("odnos", red.transform);
		p.brojDijamanataTXT = Komponenta<UnityEngine.UI.Text>("dijamanti", red.transform);
		p.brojDijamanata4TXT = Komponenta<UnityEngine.UI.Text>("dijamanti4", red.transform);
		p.rewardTXT = Komponenta<UnityEngine.UI.Text>("reward", red.transform);
		p.collectTXT = Komponenta<UnityEngine.UI.Text>("collect", red.transform);
		p.collectDugme = h.Dugme("CollectDugme", red.transform);
		p.collectDugme.AddComponent<Animator>();
		Resources.AddPrefab("Misije/DugmeMisije", red);
	}

	[Fact]
	public void J24_APhotoDressUpAndShareFinishTheMissionAndCollectingPaysIt() {
		Scena();
		kontrola.PodesiMisije();
		// Tasks 1 and 2 of mission 47 leave the badge off; the third finishes it, stores ispunjen
		// under zadatak1 (list index 1, not id 47) and shows the badge.
		misije.IspunjenZadatak(47, 1, 1);
		misije.IspunjenZadatak(47, 1, 2);
		Assert.False(znak.activeSelf);
		misije.IspunjenZadatak(47, 1, 3);
		Assert.Equal("ispunjen", global::PlayerPrefs.GetString("zadatak1"));
		Assert.True(znak.activeSelf);

		ScreenFlowController.screenFlowController.UpaliMisijeEkran();
		// Three rows, named by list index; row 1 names the mission by xmlBrojZaImeMisije and shows
		// 3 / 3 and x100, while unfinished row 0 hides its not-collected graphic.
		Assert.Equal(3, kontrola.sliderHolder.childCount);
		GameObject red1 = GameObject.Find("MisijaDugme1");
		PodesiDugmeZaMisije p = red1.GetComponent<PodesiDugmeZaMisije>();
		Assert.Equal("Mission 47", p.imeMisije2TXT.text);
		Assert.Equal("3 / 3", p.loaderOdnos2TXT.text);
		Assert.Equal("x100", p.brojDijamanataTXT.text);
		Assert.True(p.grafikaNijeUzetaNagrada.activeSelf);
		Assert.False(GameObject.Find("MisijaDugme0").GetComponent<PodesiDugmeZaMisije>().grafikaNijeUzetaNagrada.activeSelf);
		h.Tapni(GameObject.Find("CollectDugme1"));
		Engine.RunSeconds(1f);

		// Collecting pays 100 (1000 to 1100), stores pokupioNagradu1 and destroys the row, which
		// Unity's bool check on red1 reads as false, leaving two rows.
		Assert.Equal(1100, CoinsDiamondsController.VratiBrojCoina());
		Assert.True(global::PlayerPrefs.HasKey("pokupioNagradu1"));
		Assert.False(red1);
		Assert.Equal(2, kontrola.sliderHolder.childCount);
		Assert.False(znak.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void BackPressedWhileACollectedRowIsLeavingClosesTheScreenAndTheBadgeGoesOff() {
		Scena();
		kontrola.PodesiMisije();
		for (int i = 1; i <= 3; i++) {
			misije.IspunjenZadatak(47, 1, i);
		}
		Assert.True(znak.activeSelf);

		ScreenFlowController.screenFlowController.UpaliMisijeEkran();
		h.Tapni(GameObject.Find("CollectDugme1"));
		// At 0.55 s the collected row is still leaving; Escape closes the screen, and 0.6 s later
		// the reward has been paid exactly once and the badge is off.
		Engine.RunSeconds(0.55f);
		Engine.KeyUp(KeyCode.Escape);
		Engine.RunFrame();
		Assert.False(h.Ekrani[(int)FullScreenController.uloga.MisijeEkran].activeSelf);
		Engine.RunSeconds(0.6f);

		Assert.Equal(1100, CoinsDiamondsController.VratiBrojCoina());
		Assert.Empty(Engine.Exceptions);
		Assert.False(znak.activeSelf);
	}

	[Fact]
	public void OnlyTheFirstThreeUncollectedMissionsCountAndEachTaskCountsOnce() {
		Scena(true);
		kontrola.PodesiMisije();
		// Mission 41 is fourth in the list, beyond the first three uncollected, so its report
		// stores 0.
		misije.IspunjenZadatak(41, 1, 41);
		Assert.Equal(0, global::PlayerPrefs.GetInt("zubi"));
		// The same task reported twice counts once.
		misije.IspunjenZadatak(47, 1, 2);
		misije.IspunjenZadatak(47, 1, 2);
		Assert.Equal(1, global::PlayerPrefs.GetInt("fotografisanje"));
		// A report of 5 on the two-task mission stores 2, its required count, and marks zadatak2.
		misije.IspunjenZadatak(7, 5, 7);
		Assert.Equal(2, global::PlayerPrefs.GetInt("kupanje"));
		Assert.True(global::PlayerPrefs.HasKey("zadatak2"));

		ScreenFlowController.screenFlowController.UpaliMisijeEkran();
		h.Tapni(GameObject.Find("CollectDugme2"));
		Engine.RunSeconds(0.6f);
		// Collecting mission 7 pays 70: 1000 to 1070.
		Assert.Equal(1070, CoinsDiamondsController.VratiBrojCoina());

		// The next entry to the main scene gives the collected mission's place to the fourth.
		kontrola.PodesiMisije();
		// Now among the first three uncollected missions, mission 41 finishes and sets zadatak3.
		misije.IspunjenZadatak(41, 1, 41);
		Assert.True(global::PlayerPrefs.HasKey("zadatak3"));
	}
}
