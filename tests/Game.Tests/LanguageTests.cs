/*
 * Tests switching the game's language. Scena builds the HUD scene with an XML text parser that
 * owns one TextMesh (interface text 5), a settings screen, and the language dialog with three
 * language buttons. The tests tap a button and check the saved "jezik" pref, the re-rendered text
 * and the parser's lookups. Arabic is expected to pass through ArabicFixer.Fix. A language with no
 * files is expected to leave one NullReferenceException in Engine.Exceptions. Cvor reads a raw
 * Arabic node so expected strings come from the same Resources files the parsers use.
 */
using System;
using System.Linq;
using ArabicSupport;
using UnityEngine;
using Xunit;

public class LanguageTests : EngineTest {

	HudScena h;
	XmlParserController xml;
	TextMesh tekst;
	SettingsScreenController podesavanja;

	/// <summary>
	/// A TextMesh with its own MeshRenderer on a new object, used for every text the parsers write.
	/// </summary>
	static TextMesh Tekst(string ime) {
		TextMesh t = new GameObject(ime).AddComponent<TextMesh>();
		t.gameObject.AddComponent<MeshRenderer>();
		return t;
	}

	// The main scene's text parser with one TextMesh (interface text 5), the settings screen it
	// refreshes, and the language dialog (9) with flags and buttons for English, French and Arabic.
	void Scena() {
		h = HudScena.Napravi();
		LocaliseWishlistAndNaughty.localiseWishlistAndNaughty = null;
		tekst = Tekst("naslov");
		TextMeshGroupLocalization grupa = new GameObject("grupa").AddComponent<TextMeshGroupLocalization>();
		grupa.textMeshArray = new[] { new XmlParserController.XmlTextMeshElement { textMesh = tekst, indexInXML = 5 } };
		// The parser is built on a switched-off object so its list and static are set before
		// SetActive(true) enables it and it renders its texts.
		GameObject xmlGO = Iskljucen("XmlParserController");
		xml = xmlGO.AddComponent<XmlParserController>();
		xml.listaZaPrevodjenje = new[] { grupa };
		XmlParserController.xmlParserController = xml;
		xmlGO.SetActive(true);

		podesavanja = Iskljucen<SettingsScreenController>("Settings");
		podesavanja.checkMuzika = new GameObject("checkMuzika");
		podesavanja.checkNotif = new GameObject("checkNotif");
		// Twenty-six flags are created; the dialog's flags copy their names.
		podesavanja.zastaveDrzava = Enumerable.Range(0, 26).Select(i => new GameObject("zastava" + i)).ToArray();
		podesavanja.imeJezika = Tekst("imeJezika");
		SettingsScreenController.settingsScreenController = podesavanja;

		GameObject dijalog = h.Dijalozi[(int)Dialogs2DController.dijalozi.OdabirJezika];
		JezikDijalog jezici = dijalog.AddComponent<JezikDijalog>();
		jezici.Obelezivac = new GameObject("Obelezivac").transform;
		// Each dialog flag gets a SpriteRenderer so the dialog can colour it with Neprovidna
		// (alpha 1) or Providna (alpha 0.5).
		jezici.zastaveDrzava = podesavanja.zastaveDrzava.Select(z => {
			GameObject zastava = new GameObject(z.name);
			zastava.AddComponent<SpriteRenderer>();
			return zastava;
		}).ToArray();
		jezici.Neprovidna = new Color(1f, 1f, 1f, 1f);
		jezici.Providna = new Color(1f, 1f, 1f, 0.5f);
		// Buttons 0, 1 and 6 are the ones the tests tap; they select "Engleski", "Francuski" and
		// "Arapski" in the pref.
		foreach (int i in new[] { 0, 1, 6 }) {
			h.Dugme("JezikDugme" + i, dijalog.transform);
		}
		h.Dugme("xDugme", dijalog.transform);
	}

	[Fact]
	public void J30_ArabicAndBackReTextsTheSceneWithArabicShaped() {
		Scena();
		Assert.Equal("Tekst 5", tekst.text);
		ScreenFlowController.screenFlowController.UpaliOdabirJezika();

		h.Tapni(GameObject.Find("JezikDugme6"));
		Assert.Equal("Arapski", global::PlayerPrefs.GetString("jezik"));
		// NotEqual shows that shaping changed the stored string, so the Equal above is not met by
		// the raw text.
		Assert.Equal(ArabicFixer.Fix("نص 5"), tekst.text);
		Assert.NotEqual("نص 5", tekst.text);
		// VratiMiTekst looks a text up by key, so this checks that the parser's dictionary was
		// refilled in Arabic too.
		Assert.Equal(ArabicFixer.Fix("جدار 1"), xml.VratiMiTekst("santas_home_wall_lr").stringValue);
		Assert.Equal("العربية", podesavanja.imeJezika.text);

		h.Tapni(GameObject.Find("JezikDugme0"));
		Assert.Equal("Engleski", global::PlayerPrefs.GetString("jezik"));
		Assert.Equal("Tekst 5", tekst.text);
		Assert.Equal("Santa's Home Wall", xml.VratiMiTekst("santas_home_wall_lr").stringValue);
		// Switching back to English must also restore both the TextMesh and the keyed lookup, with
		// no exceptions.
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ALanguageWithoutItsFilesFailsToLoadAndTheTextsStayAsTheyWere() {
		Scena();
		ScreenFlowController.screenFlowController.UpaliOdabirJezika();
		h.Tapni(GameObject.Find("JezikDugme1"));

		Assert.Equal("Francuski", global::PlayerPrefs.GetString("jezik"));
		Assert.Equal("Tekst 5", tekst.text);
		// There is exactly one exception, raised while filling the dictionary. The TextMesh keeps
		// its English text.
		Exception greska = Assert.Single(Engine.Exceptions);
		Assert.IsType<NullReferenceException>(greska);
		Assert.Contains("XmlParserController.InsertValuesInDictionary", greska.StackTrace);
	}

	[Fact]
	public void TheOtherScenesParsersAndTheLanguageScreenShapeArabicToo() {
		Scena();
		// The pref is set before each parser is switched on, because the parsers take the language
		// from it.
		global::PlayerPrefs.SetString("jezik", "Arapski");
		xmlParserDrugeScene drugi = Iskljucen<xmlParserDrugeScene>("xmlParserDrugeScene");
		drugi.Tekstovi = new[] { Tekst("a"), Tekst("b") };
		drugi.gameObject.SetActive(true);
		// This parser has written its texts by the time SetActive returns. The smash parser below
		// needs one frame.
		Assert.Equal(ArabicFixer.Fix(Cvor("Interfejs", 101)), drugi.Tekstovi[0].text);

		xmlParserSmash smash = Iskljucen<xmlParserSmash>("xmlParserSmash");
		smash.Tekstovi = new[] { Tekst("c") };
		smash.gameObject.SetActive(true);
		Engine.RunFrame();
		Assert.Equal(ArabicFixer.Fix(Cvor("MiniIgrice", 4)), smash.Tekstovi[0].text);

		global::PlayerPrefs.SetString("jezik", "Engleski");
		JezikEkran ekran = Iskljucen<JezikEkran>("JezikEkran");
		ekran.sliderHolder = new GameObject("slider").transform;
		ekran.Obelezivac = new GameObject("Obelezivac").transform;
		ekran.zastaveDrzava = Enumerable.Range(0, 7).Select(i => new GameObject("flag" + i).AddComponent<SpriteRenderer>().gameObject).ToArray();
		ekran.okvirIkonica = Enumerable.Range(0, 7).Select(i => new GameObject("okvir" + i).AddComponent<SpriteRenderer>().gameObject).ToArray();
		// The button is created under the screen before the screen is activated, and the screen is
		// then tapped like the dialog.
		GameObject dugme = h.Dugme("JezikDugme6", ekran.transform);
		ekran.gameObject.SetActive(true);
		h.Tapni(dugme);
		Assert.Equal("Arapski", global::PlayerPrefs.GetString("jezik"));
		Assert.Equal(ArabicFixer.Fix("نص 5"), tekst.text);
	}

	// Text i of the Arabic file in Resources/Lokalizacija/<folder>, before shaping.
	static string Cvor(string folder, int i) {
		// Loads Resources/Lokalizacija/<folder>/Arapski as a TextAsset, parses it, and returns the
		// InnerText of child i of the document's first node.
		System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
		doc.LoadXml(((TextAsset)Resources.Load("Lokalizacija/" + folder + "/Arapski")).text);
		return doc.FirstChild.ChildNodes[i].InnerText;
	}
}
