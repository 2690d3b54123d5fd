/*
 * Tests for the wish list screen, driven through its input fields and row buttons instead of real
 * taps where possible. Each test builds the screen from a row template, adds wishes with the add
 * handler and then acts on the rows under wishHolder by index. The first test checks the edit,
 * delete and send steps, then switches the screen off and builds a second one to check that wishes
 * come back from PlayerPrefs. The second test checks the empty cases and that adding and deleting
 * are held while an edit is open.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WishListTests : HudEkranTest {

	/// <summary>
	/// Row template: the edit and delete buttons in each row are found by the names EditButton and
	/// DeleteButton.
	/// </summary>
	readonly GameObject red;

	// The row the list copies for each wish: its texts and its Edit and Delete buttons.
	public WishListTests() {
		red = new GameObject("WishField");
		SetWish s = red.AddComponent<SetWish>();
		s.textWish = new GameObject("textWish").AddComponent<Text>();
		s.textOrder = new GameObject("textOrder").AddComponent<Text>();
		s.textWish.transform.SetParent(red.transform);
		s.textOrder.transform.SetParent(red.transform);
		s.editButton = new GameObject("EditButton");
		s.deleteButton = new GameObject("DeleteButton");
		s.editButton.transform.SetParent(red.transform);
		s.deleteButton.transform.SetParent(red.transform);
		s.editButton.AddComponent<WishButtonControll>();
		s.deleteButton.AddComponent<WishButtonControll>();
	}

	// The wish list screen, as the scene holds it, switched on.
	WishListController Lista() {
		// Fields are set while the screen is off; it is switched on only at the end, then one
		// frame runs.
		GameObject ekran = Iskljucen("WishListControll");
		WishListController lista = ekran.AddComponent<WishListController>();
		lista.wishInputField = new GameObject("wishInputField").AddComponent<InputField>();
		lista.editWishInputField = new GameObject("editWishInputField").AddComponent<InputField>();
		lista.wishFieldPrefab = red;
		lista.wishHolder = new GameObject("wishHolder").transform;
		lista.wishHolder.SetParent(ekran.transform);
		lista.scrollRectTransform = new GameObject("scroll").AddComponent<ScrollRect>();
		lista.scrollRectTransform.content = new GameObject("content").AddComponent<RectTransform>();
		lista.scrollRectTransform.content.sizeDelta = new Vector2(600f, 400f);
		lista.addSve = new GameObject("addSve");
		lista.editSve = Iskljucen("editSve");
		lista.sentDijalog = new GameObject("sentDijalog");
		lista.blockCanvas = new GameObject("blockCanvas");
		Dugme("SendWishDugme", ekran);
		ekran.SetActive(true);
		Engine.RunFrame();
		return lista;
	}

	/// <summary>
	/// Types the wish and calls the add handler, as the Add button would.
	/// </summary>
	void Dodaj(WishListController lista, string zelja) {
		lista.wishInputField.text = zelja;
		lista.AddButtonClicked();
	}

	/// <summary>
	/// Row index counts children of wishHolder from 0; koje is a button's name in that row.
	/// </summary>
	static WishButtonControll Dugme(WishListController lista, int red, string koje) {
		return lista.wishHolder.GetChild(red).Find(koje).GetComponent<WishButtonControll>();
	}

	static string Zelja(WishListController lista, int red) {
		return lista.wishHolder.GetChild(red).GetComponent<SetWish>().ReturnWishText();
	}

	[Fact]
	public void J34_WishesAreWrittenEditedDeletedSentAndKept() {
		WishListController lista = Lista();
		Dodaj(lista, "Sled");
		Dodaj(lista, "Skates");
		Dodaj(lista, "Drum");
		// The input field is cleared after each add.
		Assert.Equal("", lista.wishInputField.text);

		Dugme(lista, 0, "EditButton").Edit();
		Assert.True(lista.editSve.activeSelf);
		Assert.Equal("Sled", lista.editWishInputField.text);
		lista.editWishInputField.text = "Red sled";
		// Passes the new text to the change handler by hand before finishing the edit.
		lista.EditWishChanged(lista.editWishInputField.text);
		lista.EditWishFinished();

		// Rows were Red sled, Skates, Drum; deleting index 1 leaves Drum at index 1, renamed "2"
		// and numbered "2.".
		Dugme(lista, 1, "DeleteButton").Delete();
		Assert.Equal(2, lista.wishHolder.childCount);
		Assert.Equal("2", lista.wishHolder.GetChild(1).name);
		Assert.Equal("2.", lista.wishHolder.GetChild(1).GetComponent<SetWish>().textOrder.text);

		Tapni("SendWishDugme");
		Assert.True(lista.sentDijalog.activeSelf);

		// The stored count is checked only after the screen is switched off.
		lista.gameObject.SetActive(false);
		Assert.Equal(2, global::PlayerPrefs.GetInt("numberOfWishes"));

		// The next visit to the main scene builds the list again from what was kept.
		WishListController posle = Lista();
		Assert.Equal(2, posle.wishHolder.childCount);
		Assert.Equal("Red sled", Zelja(posle, 0));
		Assert.Equal("Drum", Zelja(posle, 1));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AnEmptyWishIsNotAddedAndAnEmptyListIsNotSent() {
		WishListController lista = Lista();
		Dodaj(lista, "");
		Assert.Equal(0, lista.wishHolder.childCount);
		Tapni("SendWishDugme");
		Assert.False(lista.sentDijalog.activeSelf);

		// While a wish is edited, adding and deleting wait.
		Dodaj(lista, "Sled");
		Dugme(lista, 0, "EditButton").Edit();
		// While row 0 is being edited, this add and the delete below are ignored, so one row
		// stays.
		Dodaj(lista, "Drum");
		Dugme(lista, 0, "DeleteButton").Delete();
		Assert.Equal(1, lista.wishHolder.childCount);
	}
}
