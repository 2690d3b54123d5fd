/*
 * Runs the bathroom decorating screen: the player picks one of five categories (wall, tiles,
 * carpet, mirror, bath tub), steps left or right through that category's items as a live preview
 * in the 3D room, and buys or selects an item, which is written to PlayerPrefs. Selektuj loads a
 * category's item list and the saved choice, PromeniLevo and PromeniDesno move the preview through
 * findNextActiveElementToShow, and SetujStanjeDugmeta then refreshes the action button, item name,
 * colour slider and the per-category "new item" badges. Update turns HUD raycast taps into these
 * calls. OnEnable and OnDisable set the camera for the screen and restore it when the screen
 * closes.
 */
using UnityEngine;

public class DecorKupatiloSoba : MonoBehaviour
{
	public static DecorKupatiloSoba decorKupatiloSoba;
	public TextMesh coinsNumberTextMesh;
	public GameObject[] DugmiciSelect;
	public GameObject[] PlaviDugmici;
    public GameObject NewStuff;

    public TextMesh unlocksAtText;
    public TextMesh cenaItemaOtkljucanoText;
	public TextMesh imeDelaText;

	/// <summary>
	/// Badge objects for the five categories; child 1 of each holds a TextMesh that shows the count
	/// of newly unlocked items.
	/// </summary>
	public GameObject notifZid,notifTiles,notifCarpet,notifMirror,notifBathTab;

	/// <summary>
	/// Name of the object hit by the raycast when the mouse button went down; the release is only
	/// acted on if it hits the same name.
	/// </summary>
	private string rez;
	/// <summary>
	/// Snapshots of the saved selection per category, refreshed in VratiNaOdabrane.
	/// </summary>
	private BathRoomItemController.SelectedItem trenutniWall,trenutniTiles,trenutniCarpet,trenutniMirror,trenutniBathTab;

    /// <summary>
    /// Items of the category now on screen; its indexes match SelectedItem.indexInList.
    /// </summary>
    private BathRoomItemController.BathRoomItemModelReordable SelectedCategoryItemList;
    private BathRoomItemsModel.ElementSubCategory selectedSubCategory;
    /// <summary>
    /// Item now previewed in the room. It starts as the saved selection of the category and changes
    /// with each arrow step.
    /// </summary>
    private BathRoomItemController.SelectedItem currentElemntInActiveList;

	/// <summary>
	/// Counts of newly unlocked items per category, rebuilt by PodesiNotifikacijeNovihStvari and
	/// read by Selektuj to decide whether to jump to a new item.
	/// </summary>
	private int brojNovihZidova,brojNovihTiles,brojNovihCarpets,brojNovihMirrors,brojNovihbathTabs;
    
    /// <summary>
    /// While true, the next PodesiNotifikacijeNovihStvari call also repositions the slider and
    /// clears the flag.
    /// </summary>
    private bool prviPutPodesavaNotif = true;



    private void Awake()
	{
	}

    /// <summary>
    /// On entry the dressing camera pose is used, and the viewport starts at 20% of screen height,
    /// so the bottom fifth of the screen is outside this camera's view; on exit the room pose and a
    /// full-screen viewport are restored.
    /// </summary>
    private void PodesiKameruZaSobu(bool onEntry)
    {
        if (onEntry)
        {
            Scene3dController.scene3dController.mainCamera.transform.localPosition = MainSetterController.Dress_PozKamereKupatiloSoba;
            Scene3dController.scene3dController.mainCamera.fieldOfView = MainSetterController.Dress_fieldOfViewKamereKupatiloSoba;
            Scene3dController.scene3dController.mainCamera.transform.eulerAngles = MainSetterController.Dress_RotacijaKamereKupatiloSoba;
            Scene3dController.scene3dController.mainCamera.rect = new Rect(0f, 0.2f, 1f, 1f);
        }
        else
        {
            Scene3dController.scene3dController.mainCamera.transform.localPosition = MainSetterController.PozKamereKupatiloSoba;
            Scene3dController.scene3dController.mainCamera.fieldOfView = MainSetterController.fieldOfViewKamereKupatiloSoba;
            Scene3dController.scene3dController.mainCamera.transform.eulerAngles = MainSetterController.RotacijaKamereKupatiloSoba;
            Scene3dController.scene3dController.mainCamera.rect = new Rect(0f, 0f, 1f, 1f);
        }
    }

    private void TurnOnOffAdditionalElements(bool ON_OFF)
    {
        BathRoomItemController.bathRoomItemController.AdditionalThings.SetActive(ON_OFF);
    }

    /// <summary>
    /// OnEnable always opens on the wall category.
    /// </summary>
    private void OnEnable()
    {

        MainSetterController.PogasiEffectsPotionsParrent();

        TurnOnOffAdditionalElements(false);
        PodesiKameruZaSobu(true);
        AnimationController.animationControler.UgasiSlushanje();
        AnimationController.animationControler.ZaustaviCekanje(1);

        BathRoomItemsModel.ElementSubCategory selectedCat = BathRoomItemsModel.ElementSubCategory.wall;

        // Selektuj runs before the new-item counts are rebuilt, so it reads the counts left by the
        // last PodesiNotifikacijeNovihStvari call; on the first enable they are still zero.
        Selektuj(selectedCat);

        // Set after Selektuj so that the call below repositions the slider on every entry.
        prviPutPodesavaNotif = true;

        PodesiNotifikacijeNovihStvari();

        SoundController.soundController.PustiLoop(77);
    }

    private void OnDisable()
    {
        TurnOnOffAdditionalElements(true);
        PodesiKameruZaSobu(false);

        // Puts back the saved item in each category, dropping any item that was only being
        // previewed when the screen closed.
        BathRoomItemController.bathRoomItemController.SetItemsToSelected();

        SoundController.soundController.ZaustaviSveZvuke();
    }

    /// <summary>
    /// Walks the category list from the current index with wraparound, taking at most Length steps,
    /// so after a full lap it lands on the starting item again. The first newly unlocked item met
    /// is returned at once. Otherwise the first item met that is on sale or owned is returned, and
    /// if there is none the current item is kept. Example: Length 4, current 1, right direction,
    /// index 2 owned and index 3 new: index 2 is remembered, index 3 is returned.
    /// </summary>
    public BathRoomItemController.SelectedItem findNextActiveElementToShow(bool rightDirection)
    {
        BathRoomItemController.SelectedItem returnItem = null;
        int currentPossition = -1;
        // With no current item, the first item in the list is returned as is. With an empty list
        // the loop is skipped and null comes back.
        if (currentElemntInActiveList != null)
            currentPossition = currentElemntInActiveList.indexInList;
        else
        {
            Debug.LogWarning("Prolazi ovdeeeeeeeeeeeeeee");
            if (SelectedCategoryItemList.Length > 0)
                return new BathRoomItemController.SelectedItem(SelectedCategoryItemList[0], 0);
        }

        int i = 0;
        int inventoryLenght = SelectedCategoryItemList.Length;
        while (i < inventoryLenght)
        {
            i++;

            if (rightDirection)
                currentPossition++;
            else
                currentPossition--;

            // Wraparound: stepping left from 0 gives -1, which becomes Length-1 (4 for a list of
            // 5); stepping right from Length-1 gives Length, which becomes 0. Equality is enough
            // because each step moves by exactly one.
            if (currentPossition < 0)
                currentPossition = inventoryLenght - 1;
            else if (currentPossition == inventoryLenght)
                currentPossition = 0;

            ItemModel.ElementState elementState = SelectedCategoryItemList[currentPossition].GetElementCurrentState();
            if (SelectedCategoryItemList[currentPossition].isThisNewUnlockedElement())
                return new BathRoomItemController.SelectedItem(SelectedCategoryItemList[currentPossition], currentPossition);
            else if (elementState == ItemModel.ElementState.ElementInSale || elementState == ItemModel.ElementState.ElementOwned)
            {
                if (returnItem == null)
                    returnItem = new BathRoomItemController.SelectedItem(SelectedCategoryItemList[currentPossition], currentPossition);
            }
        }

        if (returnItem != null)
            return returnItem;
        else
            return currentElemntInActiveList;
    }

    /// <summary>
    /// Returns the saved selection held in the controller's static fields, or null for a
    /// subcategory not listed.
    /// </summary>
    private BathRoomItemController.SelectedItem returnSelectedItemInSubCattegory(BathRoomItemsModel.ElementSubCategory subcategory)
    {
        if (subcategory == BathRoomItemsModel.ElementSubCategory.wall)
            return BathRoomItemController.selectedItem_Wall;

        else if (subcategory == BathRoomItemsModel.ElementSubCategory.tiles)
            return BathRoomItemController.selectedItem_Tiles;

        else if (subcategory == BathRoomItemsModel.ElementSubCategory.carpet)
            return BathRoomItemController.selectedItem_Carpet;

        else if (subcategory == BathRoomItemsModel.ElementSubCategory.mirror)
            return BathRoomItemController.selectedItem_Mirror;

        else if (subcategory == BathRoomItemsModel.ElementSubCategory.bath_tab)
            return BathRoomItemController.selectedItem_BathTab;

        else
            return null;
    }

    /// <summary>
    /// Switches the screen to a category: shows only that category's blue button, resets the room
    /// to the saved items, loads the list and starts from the saved item. If the category has new
    /// items, it steps right so the preview lands on one; otherwise it only refreshes the UI.
    /// </summary>
    public void Selektuj(BathRoomItemsModel.ElementSubCategory subcategory)
    {
        selectedSubCategory = subcategory;

        // An unmatched subcategory keeps index 0, the wall button.
        int plavoDugmeIndeks = 0;
        if (subcategory == BathRoomItemsModel.ElementSubCategory.wall)
        {
            plavoDugmeIndeks = 0;
        }
        else if (subcategory == BathRoomItemsModel.ElementSubCategory.tiles)
            plavoDugmeIndeks = 1;

        else if (subcategory == BathRoomItemsModel.ElementSubCategory.carpet)
            plavoDugmeIndeks = 2;

        else if (subcategory == BathRoomItemsModel.ElementSubCategory.mirror)
            plavoDugmeIndeks = 3;

        else if (subcategory == BathRoomItemsModel.ElementSubCategory.bath_tab)
            plavoDugmeIndeks = 4;

        for (int i = 0; i < PlaviDugmici.Length; i++)
        {
            if (i == plavoDugmeIndeks)
            {
                string imeObjekta = PlaviDugmici[i].transform.parent.parent.gameObject.name;
                PlaviDugmici[i].SetActive(true);
            }
            else
            {
                PlaviDugmici[i].SetActive(false);
                string imeObjekta = PlaviDugmici[i].transform.parent.parent.gameObject.name;
            }
        }

        // Done before the list is loaded, so a preview left over from the previous category is
        // replaced by the saved item.
        VratiNaOdabrane();

        Debug.LogWarning("Iz selektuj funkcije --> selectedSubCategory je:" + selectedSubCategory);

        SelectedCategoryItemList = BathRoomItemController.bathRoomItemController.ReturnItemListMainModelPart(selectedSubCategory);

        currentElemntInActiveList = returnSelectedItemInSubCattegory(selectedSubCategory);

        if (subcategory == BathRoomItemsModel.ElementSubCategory.wall && brojNovihZidova > 0)
             PromeniDesno();
        else if (subcategory == BathRoomItemsModel.ElementSubCategory.tiles && brojNovihTiles > 0)
            PromeniDesno();
        else if (subcategory == BathRoomItemsModel.ElementSubCategory.carpet && brojNovihCarpets > 0)
            PromeniDesno();
        else if (subcategory == BathRoomItemsModel.ElementSubCategory.mirror && brojNovihMirrors > 0)   
            PromeniDesno();
        else if (subcategory == BathRoomItemsModel.ElementSubCategory.bath_tab && brojNovihbathTabs > 0)
            PromeniDesno();
        else
            SetujStanjeDugmeta();
    }
   
	/// <summary>
	/// Picks the action button and texts for the previewed item. Button 0 is shown when nothing is
	/// selected or the previewed owned item is already the saved one, 1 when it is owned but not
	/// saved, and 2 with the price when it is on sale.
	/// </summary>
	private void SetujStanjeDugmeta()
	{
		NewStuff.SetActive (false);
    
		// Early exit when there is no previewed item or no saved selection; the badge, colour
		// slider and notification updates below are then skipped.
		if(currentElemntInActiveList==null || returnSelectedItemInSubCattegory(selectedSubCategory) == null)
        {
			PromeniDugme (0);
			imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(ItemModel.selectedNoneKey).stringValue;
            Debug.LogWarning("Stanje dugmeta---> currentElemntInActiveList == null");
            return;
		}
		else if (currentElemntInActiveList.activeItem.GetElementCurrentState () == ItemModel.ElementState.ElementInSale)
        {
			PromeniDugme (2);
			imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst (currentElemntInActiveList.activeItem.elementIdentifier.ToString()).stringValue;
			cenaItemaOtkljucanoText.text = currentElemntInActiveList.activeItem.getElementPrice ().ToString ();
            Debug.LogWarning("Stanje dugmeta---> element se prodaje");

		}
		else if (currentElemntInActiveList.activeItem.GetElementCurrentState () == ItemModel.ElementState.ElementOwned)
        {
			imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst (currentElemntInActiveList.activeItem.elementIdentifier.ToString()).stringValue;
			// Matches by unique identifier against the saved selection, not by reference, because
			// SelectedItem wrappers are created anew while stepping.
			if (currentElemntInActiveList.activeItem.GetUniqueElementIdentifier() == returnSelectedItemInSubCattegory(selectedSubCategory).activeItem.GetUniqueElementIdentifier()) 
            {
				PromeniDugme (0);
                Debug.LogWarning("Stanje dugmeta---> element izabran");

            }
			else
            {
				PromeniDugme(1);
                Debug.LogWarning("Stanje dugmeta---> element owned moze da se izabere");
			}
		}


        // Clears the new flag when the item is first shown, so the NewStuff badge appears once per
        // item and the recount below no longer counts it.
        if (currentElemntInActiveList.activeItem.isThisNewUnlockedElement())
        {
            currentElemntInActiveList.activeItem.SetAsNewUnlockedElement(false);
            NewStuff.SetActive(true);
        }
        // An item whose unique identifier is its category followed by NoneSelected is the empty
        // choice, so it gets the same "none" text as a missing selection.
        if (currentElemntInActiveList.activeItem.GetUniqueElementIdentifier() == currentElemntInActiveList.activeItem.elementCategory + BathRoomItemsModel.EnumOfIdentifiersForBathRoomRoom.NoneSelected.ToString())
            imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(ItemModel.selectedNoneKey).stringValue;

        ProveriDaLiDaPaliSliderBoja();

        PodesiNotifikacijeNovihStvari();

    }

	/// <summary>
	/// Rebuilds the five counts from the controller's item arrays and shows each badge only when
	/// its count is above zero.
	/// </summary>
	private void PodesiNotifikacijeNovihStvari()
	{
		brojNovihZidova = 0;
		brojNovihTiles = 0;
		brojNovihCarpets = 0;
		brojNovihMirrors = 0;
		brojNovihbathTabs = 0;

		foreach(BathRoomItemsModel item in BathRoomItemController.bathRoomItemController.walls.Array)
			if(item.isThisNewUnlockedElement())
				brojNovihZidova ++;
		foreach(BathRoomItemsModel item in BathRoomItemController.bathRoomItemController.tiles.Array)
			if(item.isThisNewUnlockedElement())
				brojNovihTiles ++;
	
		foreach(BathRoomItemsModel item in BathRoomItemController.bathRoomItemController.carpets.Array)
			if(item.isThisNewUnlockedElement())
				brojNovihCarpets ++;
	
		foreach(BathRoomItemsModel item in BathRoomItemController.bathRoomItemController.mirror.Array)
			if(item.isThisNewUnlockedElement())
				brojNovihMirrors ++;
	
		foreach(BathRoomItemsModel item in BathRoomItemController.bathRoomItemController.bathTab.Array)
			if(item.isThisNewUnlockedElement())
				brojNovihbathTabs ++;

		if(brojNovihZidova>0)
		{
			notifZid.SetActive (true);
			notifZid.transform.GetChild (1).GetComponent<TextMesh> ().text = brojNovihZidova.ToString();
		}
		else
		{
			notifZid.SetActive (false);
		}

		if(brojNovihTiles>0)
		{
			notifTiles.SetActive (true);
			notifTiles.transform.GetChild (1).GetComponent<TextMesh> ().text = brojNovihTiles.ToString();
		}
		else
		{
			notifTiles.SetActive (false);
		}

		if(brojNovihCarpets>0)
		{
			notifCarpet.SetActive (true);
			notifCarpet.transform.GetChild (1).GetComponent<TextMesh> ().text = brojNovihCarpets.ToString();
		}
		else
		{
			notifCarpet.SetActive (false);
		}

		if(brojNovihMirrors>0)
		{
			notifMirror.SetActive (true);
			notifMirror.transform.GetChild (1).GetComponent<TextMesh> ().text = brojNovihMirrors.ToString();
		}
		else
		{
			notifMirror.SetActive (false);
		}

		if(brojNovihbathTabs>0)
		{
			notifBathTab.SetActive (true);
			notifBathTab.transform.GetChild (1).GetComponent<TextMesh> ().text = brojNovihbathTabs.ToString();
		}
		else
		{
			notifBathTab.SetActive (false);
		}

		// Repositions the slider only on the first call after entry: the component is disabled
		// while Zadnja_pozicija(1f) is applied, then enabled again.
		if(prviPutPodesavaNotif)
		{

			prviPutPodesavaNotif = false;
			slajder.GetComponent<Slajder_i_Kliker> ().enabled = false;
			slajder.GetComponent<Slajder_i_Kliker> ().Zadnja_pozicija (1f);
			slajder.GetComponent<Slajder_i_Kliker> ().enabled = true;

		}

	}

	/// <summary>
	/// Marks the item owned only when the coin check for its price passes, then saves and applies
	/// it through IzaberiDeo; otherwise the not-enough-coins dialog opens and nothing changes.
	/// </summary>
	private void OtkljucanoJeKupi()
	{
		if(CoinsDiamondsController.coinsDiamondsController.ProveriDaLiImaDovoljnoKoina(currentElemntInActiveList.activeItem.getElementPrice()))
		{
			currentElemntInActiveList.activeItem.SetElementState(ItemModel.ElementState.ElementOwned);
			IzaberiDeo ();
		}
		else
		{
			ScreenFlowController.screenFlowController.UpaliNotEnoughCoinsDijalog ();
		}
	}

	/// <summary>
	/// Moves the preview one eligible item left, shows it in the room through ActivateSomeItem and
	/// refreshes the buttons; nothing is saved until IzaberiDeo.
	/// </summary>
	public void PromeniLevo()
	{
        currentElemntInActiveList = findNextActiveElementToShow(false);

        BathRoomItemController.bathRoomItemController.ActivateSomeItem(selectedSubCategory, currentElemntInActiveList);
        SetujStanjeDugmeta ();
	}

	public void PromeniDesno()
	{
        currentElemntInActiveList = findNextActiveElementToShow(true);

        BathRoomItemController.bathRoomItemController.ActivateSomeItem(selectedSubCategory, currentElemntInActiveList);

        SetujStanjeDugmeta ();
	}




    /// <summary>
    /// Handles the back key and HUD taps. A tap acts only if press and release hit the same object
    /// whose name contains "Duggme", so sliding off a button cancels it.
    /// </summary>
    private void Update()
	{

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // With the Komunikacija.Chartboost flag set, back sends SkloniChartboost to the
            // Komunikacija object instead of leaving the room.
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
            }
        }


        if (Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			if (rez.Contains("Duggme"))
			{
				AnimacijaDugmeta(rez, 0);
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			// rez is null until the first press, hence the null check.
			if (rez != null && rez.Contains("Duggme"))
			{
				string rez2 = RaycastFunct(Input.mousePosition);
				if (rez == rez2)
				{
					if (rez2 == "StrelicaLevoDuggme")
					{
                        SoundController.soundController.PustiZvuk(74);
						PromeniLevo();
					}
					else if (rez2 == "StrelicaDesnoDuggme")
                    {
                        SoundController.soundController.PustiZvuk(74);
                        PromeniDesno();
					}
					else if (rez2 == "ZakljucanoDuggme")
                    {
                        SoundController.soundController.PustiZvuk(76);
                        Debug.Log("zakljucano je kupi ga skuplje");
					}
					else if (rez2 == "OtkljucanoDuggme")
                    {
                        SoundController.soundController.PustiZvuk(1);
                        Debug.Log("otkljucano je kupi ga");
                        OtkljucanoJeKupi ();
					}
					else if (rez2 == "UpaljenoDuggme")
                    {
                        SoundController.soundController.PustiZvuk(78);
                        Debug.Log("otkljucano je i kupljeno podesi ovaj deo");
						IzaberiDeo();
					}
					else if (rez2 == "CloseDuggme")
                    {
                        SoundController.soundController.PustiZvuk(0);
                        ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
                    }
					else if (rez2 == "CoinsHolderDuggme")
                    {
                        SoundController.soundController.PustiZvuk(0);
                        ScreenFlowController.screenFlowController.UpaliShopZaCoins();
					}

					// Badges are recounted after every completed button tap, whichever button it
					// was.
					PodesiNotifikacijeNovihStvari();
				}
			}
			// Runs on every release; the pressed animation is cleared by the name stored in pom at
			// press time, not by rez.
			AnimacijaDugmeta(rez, 1);
		}
    }

	/// <summary>
	/// Saves the previewed item as the category's choice, reapplies all saved choices so the room
	/// shows it, then refreshes the buttons, which now show it as selected.
	/// </summary>
	public void IzaberiDeo()
	{
		AnimationController.RadujeSeZbogPromeneDekora = true; //Ovde obelezavamo da se sada rade efekti zbog promene dekora
        upisiUPlayerPrefsNoviIzabranElement();

        VratiNaOdabrane();

		SetujStanjeDugmeta ();
	}

    /// <summary>
    /// Each category has its own PlayerPrefs key; Save writes them out at once rather than waiting
    /// for shutdown.
    /// </summary>
    private void upisiUPlayerPrefsNoviIzabranElement()
    {
        string activeElementUniqueIdndentifier = currentElemntInActiveList.activeItem.GetUniqueElementIdentifier();
        if (selectedSubCategory == BathRoomItemsModel.ElementSubCategory.wall)
            PlayerPrefs.SetString(BathRoomItemsModel.BATH_ROOM_ACTIVE_WALL_PREFS_KEY, activeElementUniqueIdndentifier);

        else if (selectedSubCategory == BathRoomItemsModel.ElementSubCategory.tiles)
            PlayerPrefs.SetString(BathRoomItemsModel.BATH_ROOM_ACTIVE_TILES_PREFS_KEY, activeElementUniqueIdndentifier);

        else if (selectedSubCategory == BathRoomItemsModel.ElementSubCategory.carpet)
            PlayerPrefs.SetString(BathRoomItemsModel.BATH_ROOM_ACTIVE_CARPET_PREFS_KEY, activeElementUniqueIdndentifier);

        else if (selectedSubCategory == BathRoomItemsModel.ElementSubCategory.mirror)
            PlayerPrefs.SetString(BathRoomItemsModel.BATH_ROOM_ACTIVE_MIRROR_PREFS_KEY, activeElementUniqueIdndentifier);

        else if (selectedSubCategory == BathRoomItemsModel.ElementSubCategory.bath_tab)
            PlayerPrefs.SetString(BathRoomItemsModel.BATH_ROOM_ACTIVE_BATH_TAB_PREFS_KEY, activeElementUniqueIdndentifier);

        PlayerPrefs.Save();
    }

	/// <summary>
	/// Resources.UnloadUnusedAssets runs after the saved items are put back, so assets of items
	/// that were only previewed can be freed.
	/// </summary>
	public void VratiNaOdabrane()
	{
		BathRoomItemController.bathRoomItemController.SetItemsToSelected ();

        trenutniWall = BathRoomItemController.selectedItem_Wall;
        trenutniTiles = BathRoomItemController.selectedItem_Tiles;
        trenutniCarpet = BathRoomItemController.selectedItem_Carpet;
        trenutniMirror = BathRoomItemController.selectedItem_Mirror;
        trenutniBathTab = BathRoomItemController.selectedItem_BathTab;

		Resources.UnloadUnusedAssets ();
	}

	/// <summary>
	/// Resets the scale of the first four select buttons, leftover from press animations, and shows
	/// only button koji. A value outside 0 to 3 hides all four, and DugmiciSelect must hold at
	/// least four entries.
	/// </summary>
	public void PromeniDugme(int koji)
	{
		for (int i = 0; i < 4; i++)
		{
			DugmiciSelect[i].transform.localScale = new Vector3(1f, 1f, 1f);
			if (i == koji)
			{
				DugmiciSelect[i].SetActive(true);
			}
			else
			{
				DugmiciSelect[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Casts from the HUD camera up to 30 units and returns the hit object's name, or an empty
	/// string on a miss, which never contains "Duggme".
	/// </summary>
	private string RaycastFunct(Vector3 tach)
	{
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}
		else
        {
            return string.Empty;
		}
	}
    /// <summary>
    /// Name of the last pressed object, kept so the release can clear the same Animator.
    /// </summary>
    private string pom = string.Empty;
	/// <summary>
	/// on == 0 stores arg and sets dugmePritisnuto; any other value clears it on the stored object
	/// and ignores arg.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
		}
		else
        {
			if (GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
		}
	}

	public GameObject MenjanjeBoja;
	public Transform slajder;


	/// <summary>
	/// Colours the previewed item with the palette index chosen on the slider; it needs a previewed
	/// item to be present.
	/// </summary>
	public void ObojiElement(int indeksBoje)
	{
		currentElemntInActiveList.activeItem.ColourElement (indeksBoje);
	}

	/// <summary>
	/// The colour slider is shown only when the previewed item is colourable, and is hidden when
	/// there is none.
	/// </summary>
	private void ProveriDaLiDaPaliSliderBoja()
	{
		if(currentElemntInActiveList == null)
			UgasiSliderZaBoje();
		
        else if(currentElemntInActiveList.activeItem.ColorableObject)
		{
            Debug.LogWarning("pali boje");
            UpaliSliderZaBoje ();
		}
		else
        {
            Debug.LogWarning("Ne pali boje");
            UgasiSliderZaBoje ();
		}

	}

	/// <summary>
	/// Loads the static palette and the item's current colour index into the slider before showing
	/// it, so it opens on the item's present colour.
	/// </summary>
	private void UpaliSliderZaBoje()
	{
        MenjanjeBoja.transform.Find("MenjanjeBojaSlider").gameObject.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(ItemModel.colourPaletteStatic, currentElemntInActiveList.activeItem.GetElementColorIndex());
		MenjanjeBoja.SetActive(true);
	}

	private void UgasiSliderZaBoje()
	{
		MenjanjeBoja.SetActive(false);
	}

    /// <summary>
    /// Buttons 0 to 4 map to wall, tiles, carpet, mirror and bath tub. Tapping the category already
    /// open steps right like the arrow and returns, because PromeniDesno already recounts the
    /// badges. Any other index only recounts them.
    /// </summary>
    public void KliknutoKategorijaDugme(int indeksDugmete)
	{
        if (indeksDugmete == 0)
        {
            SoundController.soundController.PustiZvuk(51);
            if (selectedSubCategory == BathRoomItemsModel.ElementSubCategory.wall)
            {
                PromeniDesno();
                return;
            }
            else
                Selektuj(BathRoomItemsModel.ElementSubCategory.wall);
        }
        else if (indeksDugmete == 1)
        {
            SoundController.soundController.PustiZvuk(51);
            if (selectedSubCategory == BathRoomItemsModel.ElementSubCategory.tiles)
            {
                PromeniDesno();
                return;
            }
            else
                Selektuj(BathRoomItemsModel.ElementSubCategory.tiles);
        }
        else if (indeksDugmete == 2)
        {
            SoundController.soundController.PustiZvuk(51);
            if (selectedSubCategory == BathRoomItemsModel.ElementSubCategory.carpet)
            {
                PromeniDesno();
                return;
            }
            else
                Selektuj(BathRoomItemsModel.ElementSubCategory.carpet);
        }
        else if (indeksDugmete == 3)
        {
            SoundController.soundController.PustiZvuk(51);
            if (selectedSubCategory == BathRoomItemsModel.ElementSubCategory.mirror)
            {
                PromeniDesno();
                return;
            }
            else
                Selektuj(BathRoomItemsModel.ElementSubCategory.mirror);
        }
        else if (indeksDugmete == 4)
        {
            SoundController.soundController.PustiZvuk(51);
            if (selectedSubCategory == BathRoomItemsModel.ElementSubCategory.bath_tab)
            {
                PromeniDesno();
                return;
            }
            else
                Selektuj(BathRoomItemsModel.ElementSubCategory.bath_tab);
        }

        PodesiNotifikacijeNovihStvari();

	}
}
