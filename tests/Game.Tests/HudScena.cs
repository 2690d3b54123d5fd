using System;
using System.Reflection;
using UnityEngine;
using static EngineTest;

/// <summary>
/// The engine's part for the main scene's shared controllers that its full screens and dialogs look up
/// through the statics SceneMainController publishes: HUD camera, sound, coins, screen flow, the full
/// screens and dialogs (empty slots a test fills with its screen), the living room's daily reward check.
/// The controllers whose Start would route the scene are kept switched off, as in a scene not yet
/// entered; the statics are a new run's. Buttons are colliders in front of the HUD camera, tapped by
/// press and release.
/// </summary>
public class HudScena {

	public Camera Kamera;
	public GameObject[] Ekrani;
	public GameObject[] Dijalozi;
	public RewardDijalogController Nagrada;
	public KontrolaDnevnihNagrada DnevneNagrade;
	int brojDugmadi;

	public static HudScena Napravi() {
		EngineTest.StaticiNovogPokretanja();
		HudScena h = new HudScena();
		Scene2dController s2 = Iskljucen<Scene2dController>("Scene2dController");
		h.Kamera = new GameObject("HudCamera").AddComponent<Camera>();
		h.Kamera.orthographic = true;
		Frost(h.Kamera.gameObject);
		s2.HudCamera = h.Kamera;
		s2.zajednickoZaSobe = new GameObject("zajednickoZaSobe");
		s2.sobe2D = new GameObject[0];
		Scene2dController.scene2DController = s2;
		Scene3dController s3 = Iskljucen<Scene3dController>("Scene3dController");
		s3.sobe3D = new GameObject[0];
		s3.sve3D = Iskljucen("sve3D");
		Scene3dController.scene3dController = s3;
		SoundController.soundController = ZvuciScene("SoundController", null, false);
		CoinsDiamondsController.coinsDiamondsController = Iskljucen<CoinsDiamondsController>("CoinsDiamondsController");
		AnimationController.animationControler = Iskljucen<AnimationController>("AnimationController");
		AnimationController.animationControler.objekatZaSlushanje = new GameObject("objekatZaSlushanje");
		Bubbles2DController.bubbles2DController = Iskljucen<Bubbles2DController>("Bubbles2DController");
		Bubbles2DController.bubbles2DController.bubbles = new GameObject[0];
		MutualItems2DRoomsController m = Iskljucen<MutualItems2DRoomsController>("MutualItems2DRoomsController");
		m.disccountDugme = new GameObject("disccountDugme");
		m.disccountDugmeKupatilo = new GameObject("disccountDugmeKupatilo");
		m.datumRodjenjaTXT = Komponenta<TextMesh>("datumRodjenjaTXT", m.transform);
		MutualItems2DRoomsController.mutualItems2DRoomsController = m;
		ScreenFlowController.screenFlowController = Iskljucen<ScreenFlowController>("ScreenFlowController");
		Drawer drawer = Iskljucen<Drawer>("Drawer");
		drawer.input = new GameObject("input").AddComponent<UnityEngine.UI.InputField>();
		drawer.PaliDrawer();

		FullScreenController.fullScreenController = Iskljucen<FullScreenController>("FullScreenController");
		FullScreenController.fullScreenController.ekraniFullScreen = h.Ekrani = Objekti("ekran", 20);
		Dialogs2DController.dialogs2DController = Iskljucen<Dialogs2DController>("Dialogs2DController");
		Dialogs2DController.dialogs2DController.dijaloziSvi = h.Dijalozi = Objekti("dijalog", 32);
		Dialogs2DController.rewardDialogController = h.Nagrada = ScenaZaSobe.Nagrada(h.Dijalozi[(int)Dialogs2DController.dijalozi.Reward]);
		RewardDijalogController.upaliSharePonudePosle = RewardDijalogController.upaliFollowPonudePosle = false;

		h.DnevneNagrade = Iskljucen<KontrolaDnevnihNagrada>("KontrolaDnevnihNagrada");
		h.DnevneNagrade.DugmeNagrade = new GameObject("DnevnaNagradaDugme");
		h.DnevneNagrade.DugmeNagrade.AddComponent<Animator>();
		KontrolaDnevnihNagrada.kontroladnevnihnagrada = h.DnevneNagrade;
		ShopZaCoinsEkran.buyFullGameIzShopa = false;
		DecorDnevnaSoba.buyFullGameIzDecorDnevne = false;
		DressUpSoba.buyFullGameIzDressUp = false;
		ShareScreenController.posleSelfija = false;
		return h;
	}

	/// <summary>
	/// The host bridge as the first scene leaves it (awake, so it takes the host's messages), without its
	/// start-up run; the host calls recorded so far are cleared.
	/// </summary>
	public static Komunikacija Most() {
		GameObject go = Iskljucen("Komunikacija");
		Komunikacija k = go.AddComponent<global::Komunikacija>();
		k.enabled = false;
		go.SetActive(true);
		AndroidJavaObject.Pozivi.Clear();
		return k;
	}

	/// <summary>A button named ime under roditelj, in its own place in front of the HUD camera.</summary>
	public GameObject Dugme(string ime, Transform roditelj = null) {
		Vector3 mesto = new Vector3(-2.7f + (brojDugmadi % 19) * 0.3f, -4.8f + (brojDugmadi / 19) * 0.3f, 5f);
		brojDugmadi++;
		return EngineTest.Dugme(ime, mesto, roditelj, 0.25f);
	}

	/// <summary>Presses and releases on the button, one frame each.</summary>
	public void Tapni(GameObject dugme) {
		EngineTest.Tapni(Kamera, dugme);
	}

	/// <summary>Every reorderable list of the component made empty, as a scene with no items of that kind.</summary>
	public static T PrazneListe<T>(T c) {
		foreach (FieldInfo f in typeof(T).GetFields()) {
			for (Type t = f.FieldType.BaseType; t != null; t = t.BaseType) {
				if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Malee.ReorderableArray<>)) {
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
					break;
				}
			}
		}
		return c;
	}

	/// <summary>
	/// The pet's and the four rooms' item controllers (statics set, lists empty), as the item unlockers
	/// of the daily reward and the chests walk them.
	/// </summary>
	public static void ItemKontroleri() {
		MainModelController.mainModelController = PrazneListe(Iskljucen<MainModelController>("MainModel"));
		LivingRoomItemController.livingRoomItemController = PrazneListe(Iskljucen<LivingRoomItemController>("LivingRoomItemController"));
		KitchenRoomItemController.kitchenRoomItemController = PrazneListe(Iskljucen<KitchenRoomItemController>("KitchenRoomItemController"));
		BathRoomItemController.bathRoomItemController = PrazneListe(Iskljucen<BathRoomItemController>("BathRoomItemController"));
		BedRoomItemController.bedRoomItemController = PrazneListe(Iskljucen<BedRoomItemController>("BedRoomItemController"));
	}

	/// <summary>
	/// The share offers dialog (19) as the scene lists them: Invite 50 (Polje1), Facebook 100 (Polje2),
	/// Instagram 100 (Polje3), Twitter 100 (Polje4), the default share 50 (Polje5); each row under
	/// the dialog, its app key as the host reports installed apps.
	/// </summary>
	public SharePonudeDijalog SharePonude() {
		GameObject d = Dijalozi[(int)Dialogs2DController.dijalozi.SharePonude];
		d.name = "19SharePonude";
		SharePonudeDijalog p = d.AddComponent<SharePonudeDijalog>();
		p.HudCamera = Kamera;
		p.sorter = new SharePonudeDijalog.SorterFinal();
		string[] imena = { "Invite", "FBShare", "INSTAShare", "TwitterShare", "DefaultShare" };
		string[] kljucevi = { "GoogleInvite", "ImaFacebook", "ImaInstagram", "ImaTwitter", "DefaultShare" };
		int[] koini = { 50, 100, 100, 100, 50 };
		p.sveponude = new Transform[imena.Length];
		for (int i = 0; i < imena.Length; i++) {
			p.sorter.Add(new SharePonudeDijalog.Sorter { ime_Elementa = imena[i], RedniBroj = i, vrednostNovcici = koini[i], kljucZaApp = kljucevi[i], vrednostTXT = new GameObject("vrednost").AddComponent<TextMesh>() });
			p.sveponude[i] = new GameObject("ponuda" + i).transform;
			p.sveponude[i].SetParent(d.transform);
			Dugme("Polje" + (i + 1), p.sveponude[i]);
		}
		Dugme("xDugmeSharePonude", d.transform);
		Velicina(d);
		return p;
	}

	/// <summary>
	/// The follow offers dialog (4): two page likes (Facebook), the channel, Twitter, Viber and VK, 100
	/// coins each, Polje1 to Polje6.
	/// </summary>
	public ShareFollowPonude FollowPonude() {
		GameObject d = Dijalozi[(int)Dialogs2DController.dijalozi.FollowPonude];
		ShareFollowPonude p = d.AddComponent<ShareFollowPonude>();
		p.HudCamera = Kamera;
		p.sorter = new ShareFollowPonude.SorterFinal();
		string[] imena = { "LikeTaldevo", "LikePets", "YTSubscribe", "TWFollow", "ViberFollow", "VKFollow" };
		string[] kljucevi = { "ImaFacebook", "ImaFacebook", "ImaYoutube", "ImaTwitter", "ImaViber", "ImaVK" };
		p.sveponude = new Transform[imena.Length];
		for (int i = 0; i < imena.Length; i++) {
			p.sorter.Add(new ShareFollowPonude.Sorter { ime_Elementa = imena[i], RedniBroj = i, vrednostNovcici = 100, kljucZaApp = kljucevi[i], vrednostTXT = new GameObject("vrednost").AddComponent<TextMesh>() });
			p.sveponude[i] = new GameObject("ponuda" + i).transform;
			p.sveponude[i].SetParent(d.transform);
			Dugme("Polje" + (i + 1), p.sveponude[i]);
		}
		Velicina(d);
		return p;
	}

	static void Velicina(GameObject dijalog) {
		PodesiVelicinuDijaloga v = dijalog.AddComponent<PodesiVelicinuDijaloga>();
		v.gore = new GameObject("gore").transform;
		v.dole = new GameObject("dole").transform;
		v.sredinaCrveno = new GameObject("sredinaCrveno").transform;
		v.sredinaOkvir = new GameObject("sredinaOkvir").transform;
	}
}
