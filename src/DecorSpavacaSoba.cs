/*
 * Runs the bedroom decoration screen. On enable it moves the 3D camera to a decoration view, opens
 * the wall category and counts newly unlocked items for the category badges; on disable it
 * restores the camera and the chosen items. A tap is raycast through the HUD camera and acted on
 * only when press and release hit the same object whose name contains "Duggme". Selektuj loads a
 * category's item list and its current selection; PromeniLevo and PromeniDesno then step a preview
 * pointer, currentElemntInActiveList, through that list and show the item in the room.
 * SetujStanjeDugmeta reads that pointer to set the action button, name text, colour slider and
 * badges, while IzaberiDeo and OtkljucanoJeKupi store the previewed item as the category's choice
 * in PlayerPrefs.
 */
using UnityEngine;


public class DecorSpavacaSoba : MonoBehaviour
{

    public static DecorSpavacaSoba decorSpavacaSoba;
    public TextMesh coinsNumberTextMesh;

    /// <summary>
    /// Action buttons, of which PromeniDugme touches indices 0 to 3, so at least four entries are
    /// needed. SetujStanjeDugmeta uses 0 when the preview is the selected item or nothing, 1 for an
    /// owned item that can be chosen and 2 for an item on sale.
    /// </summary>
    public GameObject[] DugmiciSelect;
   


    /// <summary>
    /// One highlight per category tab, in the index order used by Selektuj: wall 0, sheets 1, lamp
    /// 2, bed 3, closet 4, window 5. Only the open tab's highlight stays active.
    /// </summary>
    public GameObject[] PlaviDugmici;




    /// <summary>
    /// SetujStanjeDugmeta turns this on only in the same pass that clears an item's new-unlocked
    /// flag, so each new item shows it once.
    /// </summary>
    public GameObject NewStuff;
    public TextMesh unlocksAtText;
    public TextMesh cenaItemaOtkljucanoText;

    public TextMesh imeDelaText;



    /// <summary>
    /// Category badges. Each one needs a TextMesh on its child at index 1, where
    /// PodesiNotifikacijeNovihStvari writes the count of new items.
    /// </summary>
    public GameObject notifZid;
    public GameObject notifPosteljina;
    public GameObject notifLampa;
    public GameObject notifOrmar;
    public GameObject notifKrevet;



    /// <summary>
    /// Holds the name of the object under the pointer at press time, which Update compares with the
    /// name at release.
    /// </summary>
    private string rez;

    /// <summary>
    /// Snapshots of the controller's selected item per category, refreshed by VratiNaOdabrane.
    /// </summary>
    private BedRoomItemController.SelectedItem trenutniWall;
    private BedRoomItemController.SelectedItem trenutnaPosteljina;
    private BedRoomItemController.SelectedItem trenutnaLampa;
    private BedRoomItemController.SelectedItem trenutniOrmar;
    private BedRoomItemController.SelectedItem trenutniSSP;
    private BedRoomItemController.SelectedItem trenutniKrevet;





    /// <summary>
    /// Items of the open category, indexed by position, which findNextActiveElementToShow walks
    /// with wrap-around at both ends.
    /// </summary>
    private BedRoomItemController.BedRoomItemModelReordable SelectedCategoryItemList;

    private BedRoomItemsModel.ElementSubCategory selectedSubCategory;

    // predstavlja izabrani element u 
    private BedRoomItemController.SelectedItem currentElemntInActiveList;

    /// <summary>
    /// When true, the next notification refresh also resets the slider position once. OnEnable sets
    /// it, so this happens on every entry into the room.
    /// </summary>
    private bool prviPutPodesavaNotif = true;

    /// <summary>
    /// Counts of new-unlocked items per category from the last PodesiNotifikacijeNovihStvari call.
    /// Selektuj reads them to decide whether to jump straight to a new item.
    /// </summary>
    private int brojNovihZidova = 0;
    private int brojNovihPosteljina = 0;
    private int brojNovihLampi = 0;
    private int brojNovihKreveta = 0;
    private int brojNovihOrmara = 0;
    private int brojNovihProzora = 0;

    public Transform slajder;

    /// <summary>
    /// Holds the button name from the press, so the release animation targets that same object even
    /// after the pointer has moved.
    /// </summary>
    private string pom = string.Empty;
    public GameObject MenjanjeBoja;

    void Awake()
    {
    }

    /// <summary>
    /// True applies the decoration camera position, field of view and rotation from
    /// MainSetterController and shrinks the viewport. False puts back the normal room values and
    /// the full-screen viewport.
    /// </summary>
    void PodesiKameruZaSobu (bool onEntry)
    {
        if (onEntry)
        {
            Scene3dController.scene3dController.mainCamera.transform.localPosition = MainSetterController.Dress_PozKamereSpavacaSoba;
            Scene3dController.scene3dController.mainCamera.fieldOfView = MainSetterController.Dress_fieldOfViewKamereSpavacaSoba;
            Scene3dController.scene3dController.mainCamera.transform.eulerAngles = MainSetterController.Dress_RotacijaKamereSpavacaSoba;

            // With y 0.20 and height 1, the camera draws only from 20% of the screen height
            // upward, leaving the bottom fifth outside the 3D view.
            Scene3dController.scene3dController.mainCamera.rect = new Rect(0.0f, 0.20f, 1.0f,1.0f);

        }
        else
        {
            Scene3dController.scene3dController.mainCamera.transform.localPosition = MainSetterController.PozKamereSpavacaSoba;
            Scene3dController.scene3dController.mainCamera.fieldOfView = MainSetterController.fieldOfViewKamereSpavacaSoba;
            Scene3dController.scene3dController.mainCamera.transform.eulerAngles = MainSetterController.RotacijaKamereSpavacaSoba;

            Scene3dController.scene3dController.mainCamera.rect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
        } 

    }


    void TurnOnOffAdditionalElements(bool ON_OFF)
    {
        BedRoomItemController.bedRoomItemController.AdditionalThings.SetActive(ON_OFF);
    }

    /// <summary>
    /// Effects and extra room objects are hidden and the camera is moved before the wall tab is
    /// opened, so the first preview is already in the decoration view.
    /// </summary>
    void OnEnable()
    {
        MainSetterController.PogasiEffectsPotionsParrent();

        TurnOnOffAdditionalElements(false);

        PodesiKameruZaSobu(true);

        AnimationController.animationControler.UgasiSlushanje();
        AnimationController.animationControler.ZaustaviCekanje(1);

        // The wall tab opens first on every entry. Selektuj runs before the recount below, so its
        // decision to jump to a new item uses the counts kept from the previous refresh.
        BedRoomItemsModel.ElementSubCategory nextDefaultSelected = BedRoomItemsModel.ElementSubCategory.wall;

        Selektuj(nextDefaultSelected);

        // Resetting the flag makes the following refresh reposition the slider.
        prviPutPodesavaNotif = true;
        PodesiNotifikacijeNovihStvari();
        
        SoundController.soundController.PustiLoop(77);
    }

    

    void OnDisable()
    {

        

        TurnOnOffAdditionalElements(true);


        // vraca poziciju kamere nazad na prethodno podesiste vrednosti
        PodesiKameruZaSobu(false);


        // This is the same call VratiNaOdabrane uses to return the room to the chosen items, run
        // here when the screen closes.
        BedRoomItemController.bedRoomItemController.SetItemsToSelected();

        SoundController.soundController.ZaustaviSveZvuke();

    }



    #region SELECT_MY_THING

    /// <summary>
    /// pronalazi naredni aktivni objekat u listi sa svojim indeksom
    /// ova metoda koristi indeks TRENUTNO SELEKTOVANOG OBJEKTA u CATEGORY LISTI zadatih u selectedSubcategory parametru
    /// </summary>
    /// <returns>The next acive element to show.</returns>
    /// <param name="rightDirection">If set to <c>true</c> right direction.</param>
    public BedRoomItemController.SelectedItem findNextActiveElementToShow(bool rightDirection)
    {
        // element koji ce modC da se vrati kao izabran ako ne nadje novootkljucan

        BedRoomItemController.SelectedItem thisOne_I_haveAlreadyFound = null;
        // The search starts from the preview's index. With no preview it returns index 0 at once
        // if the list has items; with an empty list the loop never runs and null comes back.
        int searchIndex = -1;

        if (currentElemntInActiveList != null)
        {
            searchIndex = currentElemntInActiveList.indexInList;
        }
        else
        {                     
            Debug.LogWarning("Prolazi ovdeeeeeeeeeeeeeee");
            if(SelectedCategoryItemList.Length > 0)
            {
                return new BedRoomItemController.SelectedItem(SelectedCategoryItemList[0], 0);
            }            
        }



        // The loop takes at most len steps with wrap-around, so every other index is visited once
        // and the last step lands on the start index. For example, with len 5 and start 3 going
        // right the order is 4, 0, 1, 2, 3; going left from 0 it is 4, 3, 2, 1, 0.
        int maliLoopCount = 0;
        int len = SelectedCategoryItemList.Length;
        while (maliLoopCount < len)
        {
            maliLoopCount++;

            if (rightDirection)
            {
                searchIndex++;
            }
            else
            {
                searchIndex--;
            }

            // u slucaju da zavrsavam !!!!!!!!
            if (searchIndex < 0)
            {
                // Stepping left past 0 wraps to the last index; stepping right past the end wraps
                // to 0.
                searchIndex = len - 1;
            }
            else if(searchIndex == len)
            {
                searchIndex = 0;
            }
            ////////////////////////////////////////

            ItemModel.ElementState foundElement = SelectedCategoryItemList[searchIndex].GetElementCurrentState();

            // A new-unlocked item is returned at once, even when an owned or on-sale item was
            // passed earlier in the walk.
            if (SelectedCategoryItemList[searchIndex].isThisNewUnlockedElement())
            {
                return new BedRoomItemController.SelectedItem (SelectedCategoryItemList[searchIndex], searchIndex);

            }


            // Otherwise the first owned or on-sale item met is remembered and the walk goes on
            // looking for a new item. Items in any other state are skipped.
            if (foundElement == ItemModel.ElementState.ElementInSale || foundElement == ItemModel.ElementState.ElementOwned)
            {
                if (thisOne_I_haveAlreadyFound == null)
                {
                    thisOne_I_haveAlreadyFound = new BedRoomItemController.SelectedItem(SelectedCategoryItemList[searchIndex], searchIndex);
                }
                continue;
            }
        }

            
        
        
        // If no new item was found, the first owned or on-sale item is returned; if there was
        // none, the preview stays where it was.
        if (thisOne_I_haveAlreadyFound != null)
        {
            return thisOne_I_haveAlreadyFound;
        }

        //
        // ukoliko se desio slucaj da nismo prosli ni kjedan element koji je owned ili selected
        // vrati stanje na = currentLevelInActiveList
        // 



        return currentElemntInActiveList;
    }

    /// <summary>
    /// Maps a category to the controller's current selection. The window category and any unlisted
    /// value yield null, which SetujStanjeDugmeta treats as nothing selected.
    /// </summary>
    BedRoomItemController.SelectedItem returnSelectedItemInSubCattegory(BedRoomItemsModel.ElementSubCategory subcategory)
    {
        if (subcategory == BedRoomItemsModel.ElementSubCategory.wall)
        {
            return BedRoomItemController.selectedItem_Wall;
        }
        else if (subcategory == BedRoomItemsModel.ElementSubCategory.sheets)
        {
            return BedRoomItemController.selectedItem_Sheets;
        }
        else if (subcategory == BedRoomItemsModel.ElementSubCategory.lamp)
        {
            return BedRoomItemController.selectedItem_Lamp;
        }
        else if (subcategory == BedRoomItemsModel.ElementSubCategory.bed)
        {
            return BedRoomItemController.selectedItem_Bed;
        }
        else if (subcategory == BedRoomItemsModel.ElementSubCategory.closet)
        {
            return BedRoomItemController.selectedItem_Closet;
        }


        return null;
    }



    /// <summary>
    /// metoda koja na osnovu parametra  pronalazi selektovan deo u mainModel listama
    /// i setuje ga kao aktivnog u currentElemntInActiveList
    /// ujedno selektovani nadje u zavisnosti od selectedSubCategory
    /// </summary>
	public void Selektuj (BedRoomItemsModel.ElementSubCategory subcategory)
	{

        // The category is stored first because SetujStanjeDugmeta, PromeniDesno, ActivateSomeItem
        // calls and upisiUPlayerPrefsNoviIzabranElement all read it.
        selectedSubCategory = subcategory;


        int plaviDugicIndex = 0;
       

       // podesi plave duggice
		if (subcategory == BedRoomItemsModel.ElementSubCategory.wall)
		{
			plaviDugicIndex = 0;		
		}
		else if (subcategory == BedRoomItemsModel.ElementSubCategory.sheets)
		{
            plaviDugicIndex = 1;
            
		}
		else if (subcategory == BedRoomItemsModel.ElementSubCategory.lamp)
		{
            plaviDugicIndex = 2;
           
		}
        else if (subcategory == BedRoomItemsModel.ElementSubCategory.bed)
        {
            plaviDugicIndex = 3;
        }
        else if (subcategory == BedRoomItemsModel.ElementSubCategory.closet)
        {
            plaviDugicIndex = 4;
        }
        else if (subcategory == BedRoomItemsModel.ElementSubCategory.window)
        {
            plaviDugicIndex = 5;
        }
			
		// Only the highlight whose index matches is activated. Every entry must have a grandparent
		// transform, because its name is read in both branches.
		for (int i = 0; i < PlaviDugmici.Length; i++)
		{
			if (i == plaviDugicIndex)
			{
                string naziv = PlaviDugmici[i].transform.parent.parent.gameObject.name;

				PlaviDugmici[i].SetActive(true);
              
			}
			else
			{
				PlaviDugmici[i].SetActive(false);

                string naziv = PlaviDugmici[i].transform.parent.parent.gameObject.name;

            }
		}


        // kad selektujem novu sekciju moram prvo da ljudi onaj element u kom je selektovani element nazad !!!!!!!!!!!!!! 
        VratiNaOdabrane();


        Debug.LogWarning("Iz selektuj funkcije --> selectedSubCategory je:" + selectedSubCategory);
        


        // The list and the selection are loaded after VratiNaOdabrane, so the preview pointer
        // starts at the item currently chosen for this category.
        SelectedCategoryItemList =  BedRoomItemController.bedRoomItemController.ReturnItemListMainModelPart(selectedSubCategory);

        currentElemntInActiveList = returnSelectedItemInSubCattegory(selectedSubCategory);



        // If the tab has new items, PromeniDesno moves the preview to the first new one to the
        // right, which also refreshes the UI. Otherwise only the UI is refreshed, for the chosen
        // item as it is.
        if (subcategory == BedRoomItemsModel.ElementSubCategory.wall && brojNovihZidova > 0)
        {
            PromeniDesno();
        }
        else if (subcategory == BedRoomItemsModel.ElementSubCategory.sheets && brojNovihPosteljina > 0)
        {
            PromeniDesno();
        }
        else if (subcategory == BedRoomItemsModel.ElementSubCategory.lamp && brojNovihLampi > 0)
        {
            PromeniDesno();
        }
        else if (subcategory == BedRoomItemsModel.ElementSubCategory.bed && brojNovihKreveta > 0)
        {
            PromeniDesno();
        }
        else if (subcategory == BedRoomItemsModel.ElementSubCategory.closet && brojNovihOrmara > 0)
        {
            PromeniDesno();
        }

        else if (subcategory == BedRoomItemsModel.ElementSubCategory.window && brojNovihProzora > 0)
        {
            PromeniDesno();
        }
        else
        {
            SetujStanjeDugmeta();
        }
		
	}







	/// <summary>
	/// Rebuilds the action button, name, new badge, colour slider and category badges from the
	/// preview pointer.
	/// </summary>
	void SetujStanjeDugmeta()
	{       


        // proveravam da li je novi 

        NewStuff.SetActive(false);
        // With no preview, or no selection for this category (always the case for window, whose
        // lookup returns null), the method shows button 0 and the "none" text. It then stops
        // before the badge, slider and new-flag steps.
        if (currentElemntInActiveList == null || returnSelectedItemInSubCattegory(selectedSubCategory) == null)
        {
            PromeniDugme(0);

            imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(ItemModel.selectedNoneKey).stringValue;

            Debug.LogWarning("Stanje dugmeta---> currentElemntInActiveList == null");
            return;
        }
        else if(currentElemntInActiveList.activeItem.GetElementCurrentState() == ItemModel.ElementState.ElementInSale)
        {
            PromeniDugme(2);

            // The display name comes from the text table keyed by the element identifier, and the
            // price is turned into text for the unlock label.
            imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(currentElemntInActiveList.activeItem.elementIdentifier.ToString()).stringValue;
            cenaItemaOtkljucanoText.text = currentElemntInActiveList.activeItem.getElementPrice() + string.Empty;

            Debug.LogWarning("Stanje dugmeta---> element se prodaje");
        }
        else if(currentElemntInActiveList.activeItem.GetElementCurrentState() == ItemModel.ElementState.ElementOwned)
        {
            imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(currentElemntInActiveList.activeItem.elementIdentifier.ToString()).stringValue;

            // For an owned item, the unique identifiers are compared with the category's
            // selection: the same item shows button 0, a different owned item shows button 1 so it
            // can be chosen.
            if (currentElemntInActiveList.activeItem.GetUniqueElementIdentifier() == returnSelectedItemInSubCattegory(selectedSubCategory).activeItem.GetUniqueElementIdentifier())
            {
                

                PromeniDugme(0);


                Debug.LogWarning("Stanje dugmeta---> element izabran");
            }
            else
            {
                PromeniDugme(1);
                Debug.LogWarning("Stanje dugmeta---> element owned moze da se izabere");
            }
            
        }

        // The new flag is cleared on first view, so after this findNextActiveElementToShow and the
        // badge counts no longer treat the item as new.
        if (currentElemntInActiveList.activeItem.isThisNewUnlockedElement())
        {
            currentElemntInActiveList.activeItem.SetAsNewUnlockedElement(false);
            NewStuff.SetActive(true);
        }

        // The category's placeholder entry has an identifier made of the category followed by
        // "NoneSelected"; for it the name is replaced by the "none" text, whatever its state.
        if (currentElemntInActiveList.activeItem.GetUniqueElementIdentifier() == currentElemntInActiveList.activeItem.elementCategory + BedRoomItemsModel.EnumOfIdentifiersForBedRoom.NoneSelected.ToString())
        {
            imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(ItemModel.selectedNoneKey).stringValue;
        }

        // The slider and badges are updated last so they see the new flag just cleared above.
        ProveriDaLiDaPaliSliderBoja();

        PodesiNotifikacijeNovihStvari();

	}





    /// <summary>
    /// Recounts new-unlocked items over the wall, sheets, lamp, bed and closet lists, starting
    /// every count from zero so repeated calls do not add up.
    /// </summary>
    void PodesiNotifikacijeNovihStvari()
    {
        brojNovihZidova = 0;
        brojNovihPosteljina = 0;
        brojNovihLampi = 0;
        brojNovihOrmara = 0;
        brojNovihKreveta = 0;
        brojNovihProzora = 0;


        foreach (BedRoomItemsModel item in BedRoomItemController.bedRoomItemController.walls.Array)
        {
            if (item.isThisNewUnlockedElement())
            {
                brojNovihZidova += 1;
            }
        }


        foreach (BedRoomItemsModel item in BedRoomItemController.bedRoomItemController.sheets.Array)
        {
            if (item.isThisNewUnlockedElement())
            {
                brojNovihPosteljina += 1;
            }
        }

        foreach (BedRoomItemsModel item in BedRoomItemController.bedRoomItemController.lamps.Array)
        {
            if (item.isThisNewUnlockedElement())
            {
                brojNovihLampi += 1;
            }
        }

        foreach (BedRoomItemsModel item in BedRoomItemController.bedRoomItemController.beds.Array)
        {
            if (item.isThisNewUnlockedElement())
            {
                brojNovihKreveta += 1;
            }
        }

        foreach (BedRoomItemsModel item in BedRoomItemController.bedRoomItemController.closets.Array)
        {
            if (item.isThisNewUnlockedElement())
            {
                brojNovihOrmara += 1;
            }
        }


        // Each badge is shown only for a positive count, with that number as its text. For
        // example, 3 new lamps show "3" on notifLampa, and 0 hides it.
        if (brojNovihZidova > 0)
        {
            notifZid.SetActive(true);
            notifZid.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihZidova + string.Empty;
        }
        else
        {
            notifZid.SetActive(false);
        }        


        if (brojNovihPosteljina> 0)
        {
            notifPosteljina.SetActive(true);
            notifPosteljina.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihPosteljina + string.Empty;
        }
        else
        {
            notifPosteljina.SetActive(false);
        }



        if (brojNovihLampi > 0)
        {
            notifLampa.SetActive(true);
            notifLampa.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihLampi + string.Empty;
        }
        else
        {
            notifLampa.SetActive(false);
        }


        if (brojNovihOrmara > 0)
        {
            notifOrmar.SetActive(true);
            notifOrmar.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihOrmara + string.Empty;
        }
        else
        {
            notifOrmar.SetActive(false);
        }



        if (brojNovihKreveta > 0)
        {
            notifKrevet.SetActive(true);
            notifKrevet.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihKreveta + string.Empty;
        }
        else
        {
            notifKrevet.SetActive(false);
        }



        


        // Only on the first refresh after OnEnable: the slider component is disabled while
        // Zadnja_pozicija(1f) runs and then enabled again.
        if (prviPutPodesavaNotif)
        {
            prviPutPodesavaNotif = false;
            slajder.GetComponent<Slajder_i_Kliker>().enabled = false;
            slajder.GetComponent<Slajder_i_Kliker>().Zadnja_pozicija(1f);
            slajder.GetComponent<Slajder_i_Kliker>().enabled = true;
        }

    }





	/// <summary>
	/// Needs a non-null preview. If the coin check for its price passes, the item becomes owned and
	/// is chosen at once through IzaberiDeo; otherwise the not-enough-coins dialog opens and the
	/// item's state is left as it was.
	/// </summary>
	void OtkljucanoJeKupi()
	{
        if (CoinsDiamondsController.coinsDiamondsController.ProveriDaLiImaDovoljnoKoina(currentElemntInActiveList.activeItem.getElementPrice()))
        {
            //stavi ga u selected mode
            currentElemntInActiveList.activeItem.SetElementState(ItemModel.ElementState.ElementOwned);

            IzaberiDeo();

        }
        else
        {
            ScreenFlowController.screenFlowController.UpaliNotEnoughCoinsDijalog();
        }
	}


	/// <summary>
	/// Moves the preview left, shows it in the room through ActivateSomeItem and refreshes the UI.
	/// The stored choice stays unchanged until IzaberiDeo runs.
	/// </summary>
	public void PromeniLevo()
	{

        currentElemntInActiveList = findNextActiveElementToShow(false);

        BedRoomItemController.bedRoomItemController.ActivateSomeItem(selectedSubCategory, currentElemntInActiveList);
       


        SetujStanjeDugmeta();


    }

    /// <summary>
    /// Same as PromeniLevo but to the right. Selektuj and KliknutoKategorijaDugme also use it to
    /// jump to new items.
    /// </summary>
    public void PromeniDesno()
	{
        currentElemntInActiveList = findNextActiveElementToShow(true);

        BedRoomItemController.bedRoomItemController.ActivateSomeItem(selectedSubCategory, currentElemntInActiveList);
      


        SetujStanjeDugmeta();
    }
    #endregion  


	// Update is called once per frame
	void Update()
	{
        // On Escape, if the Chartboost flag is set, the message goes to a "Komunikacija" object
        // when one exists, instead of leaving the room.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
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
     
		// On press, the hit object's name is stored in rez and, for button names, the pressed
		// animation starts.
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
			// An action fires only if the press was on a button and the same object is under the
			// pointer at release, so dragging off a button cancels it.
			if (rez.Contains("Duggme"))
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
						OtkljucanoJeKupi();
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
                    // Badges are recounted after every action confirmed on release, since an
                    // action may have cleared a new flag.
                    PodesiNotifikacijeNovihStvari();
				}
			}
			// The release animation runs on every mouse-up, using the name stored at press time.
			AnimacijaDugmeta(rez, 1);
		}
	}




    /// <summary>
    /// Sets the static AnimationController flag, saves the preview's identifier, reloads the
    /// controller's selection and snapshots, and then rebuilds the button state against that
    /// selection.
    /// </summary>
    public void IzaberiDeo()
    {
		AnimationController.RadujeSeZbogPromeneDekora = true;

        upisiUPlayerPrefsNoviIzabranElement();

        VratiNaOdabrane();
        SetujStanjeDugmeta();
    }


    /// <summary>
    /// Writes the preview's unique identifier under the current category's PlayerPrefs key. The
    /// preview must not be null.
    /// </summary>
    void upisiUPlayerPrefsNoviIzabranElement()
    {
        

        string str = currentElemntInActiveList.activeItem.GetUniqueElementIdentifier();


        if (selectedSubCategory == BedRoomItemsModel.ElementSubCategory.wall)
        {
            PlayerPrefs.SetString(BedRoomItemsModel.BED_ROOM_ACTIVE_WALL_PREFS_KEY, str);
        }
        else if (selectedSubCategory == BedRoomItemsModel.ElementSubCategory.sheets)
        {
            PlayerPrefs.SetString(BedRoomItemsModel.BED_ROOM_ACTIVE_SHEETS_PREFS_KEY, str);
        }
        else if (selectedSubCategory == BedRoomItemsModel.ElementSubCategory.lamp)
        {
            PlayerPrefs.SetString(BedRoomItemsModel.BED_ROOM_ACTIVE_LAMP_PREFS_KEY, str);
        }
        else if (selectedSubCategory == BedRoomItemsModel.ElementSubCategory.bed)
        {
            PlayerPrefs.SetString(BedRoomItemsModel.BED_ROOM_ACTIVE_BED_PREFS_KEY, str);
        }
        else if (selectedSubCategory == BedRoomItemsModel.ElementSubCategory.closet)
        {
            PlayerPrefs.SetString(BedRoomItemsModel.BED_ROOM_ACTIVE_CLOSET_PREFS_KEY, str);
        }
        else if (selectedSubCategory == BedRoomItemsModel.ElementSubCategory.window)
        {
            PlayerPrefs.SetString(BedRoomItemsModel.BED_ROOM_ACTIVE_WINDOW_PREFS_KEY, str);
        }

        // PlayerPrefs.Save writes the stored choice to disk now rather than waiting for the
        // application to quit.
        PlayerPrefs.Save();

    }


    /// <summary>
    /// Asks the controller to show the selected items again, then copies the controller's static
    /// selections into the local snapshots.
    /// </summary>
    public void VratiNaOdabrane()
    {
        

        // vrati element nazad koji je nekad bio izabran


        BedRoomItemController.bedRoomItemController.SetItemsToSelected();

        trenutniWall = BedRoomItemController.selectedItem_Wall;
        trenutnaPosteljina = BedRoomItemController.selectedItem_Sheets;
        trenutnaLampa = BedRoomItemController.selectedItem_Lamp;
        trenutniOrmar = BedRoomItemController.selectedItem_Closet;
        trenutniKrevet = BedRoomItemController.selectedItem_Bed;



        // Unity releases assets that nothing references anymore, such as those of items no longer
        // shown. The call runs asynchronously.
        Resources.UnloadUnusedAssets();


    }







    /// <summary>
    /// Shows only DugmiciSelect[koji] and resets the scale of all four to 1. A value of koji
    /// outside 0 to 3 hides all of them.
    /// </summary>
    public void PromeniDugme(int koji)
    {
        for (int i = 0; i < 4; i++)
        {
            DugmiciSelect[i].transform.localScale = new Vector3(1, 1, 1);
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
	/// Raycasts the func.
	/// Pomocna funkcija za hederi ps
	/// </summary>
	/// <returns>u rezultat upisuje na sta je kliknuto</returns>
	/// <param name="tach">Tach.</param>
	string RaycastFunct(Vector3 tach)
	{


		// Casts from the HUD camera through the pointer position up to 30 units and returns the
		// hit transform's name. If nothing is hit it returns an empty string, which never contains
		// "Duggme".
		RaycastHit shit;
        Ray myRay = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);


        if (Physics.Raycast(myRay, out shit, 30))
        {
			return shit.transform.name;

        }

		return string.Empty;

    }




	#region MOJE_ANIMATIONS
	/// <summary>
	/// on = 0 -> dugme je pritisnuto
	/// on = 1 -> dugme je otpusteno
	/// </summary>
	/// <param name="arg">Argument.</param>
	/// <param name="on">If set to <c>0</c> on.</param>
	void AnimacijaDugmeta(string arg, int on)
	{
		// With on 0 the name in arg is remembered in pom; any other value ignores arg and releases
		// pom. Only objects that have an Animator get the "dugmePritisnuto" bool.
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
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	#endregion

    #region BOJENJE


    /// <summary>
    /// Applies the palette index to the previewed item, so a preview must exist.
    /// </summary>
    public void ObojiElement(int indeksBoje)
    {
        currentElemntInActiveList.activeItem.ColourElement(indeksBoje);

    }

    /// <summary>
    /// The colour slider is shown only when a preview exists and its item is marked
    /// ColorableObject.
    /// </summary>
    void ProveriDaLiDaPaliSliderBoja()
    {
        if (currentElemntInActiveList == null)
        {
            UgasiSliderZaBoje();
        }
        else if (currentElemntInActiveList.activeItem.ColorableObject)
        {
            Debug.LogWarning("pali boje");
            UpaliSliderZaBoje();
        }
        else
        {
            Debug.LogWarning("Ne pali boje");
            UgasiSliderZaBoje();
        }
        
    }

    void UpaliSliderZaBoje()
    {
        // The slider gets the palette and the item's current colour index before it is activated,
        // so it opens on the item's colour.
        MenjanjeBoja.transform.Find("MenjanjeBojaSlider").gameObject.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(ItemModel.colourPaletteStatic, currentElemntInActiveList.activeItem.GetElementColorIndex());
        MenjanjeBoja.SetActive(true);

    }

    void UgasiSliderZaBoje()
    {
        MenjanjeBoja.SetActive(false);
    }
    #endregion




    // kliknuto na gumnice za kategorije u botom meniju
    public void KliknutoKategorijaDugme(int indeksDugmete)
    {
        // Tab indices 0 to 5 follow the PlaviDugmici order. Tapping the open tab steps the preview
        // right and returns early, because SetujStanjeDugmeta already refreshes the badges;
        // tapping another tab opens it through Selektuj.
        if (indeksDugmete == 0)
        {
            SoundController.soundController.PustiZvuk(51);
            if (selectedSubCategory == BedRoomItemsModel.ElementSubCategory.wall)
            {
                PromeniDesno();
                return;
            }
            else
            {
                Selektuj(BedRoomItemsModel.ElementSubCategory.wall);
            }
        }
        else if (indeksDugmete == 1)
        {
            SoundController.soundController.PustiZvuk(51);
            if (selectedSubCategory == BedRoomItemsModel.ElementSubCategory.sheets)
            {
                PromeniDesno();
                return;
            }
            else
            {
                Selektuj(BedRoomItemsModel.ElementSubCategory.sheets);
            }
        }
        else if (indeksDugmete == 2)
        {
            SoundController.soundController.PustiZvuk(51);
            if (selectedSubCategory == BedRoomItemsModel.ElementSubCategory.lamp)
            {
                PromeniDesno();
                return;
            }
            else
            {
                Selektuj(BedRoomItemsModel.ElementSubCategory.lamp);
            }
        }
        else if (indeksDugmete == 3)
        {
            SoundController.soundController.PustiZvuk(51);
            if (selectedSubCategory == BedRoomItemsModel.ElementSubCategory.bed)
            {
                PromeniDesno();
                return;
            }
            else
            {
                Selektuj(BedRoomItemsModel.ElementSubCategory.bed);
            }
        }
        else if (indeksDugmete == 4)
        {
            SoundController.soundController.PustiZvuk(51);
            if (selectedSubCategory == BedRoomItemsModel.ElementSubCategory.closet)
            {
                PromeniDesno();
                return;
            }
            else
            {
                Selektuj(BedRoomItemsModel.ElementSubCategory.closet);
            }
        }
        else if (indeksDugmete == 5)
        {
            SoundController.soundController.PustiZvuk(51);
            if (selectedSubCategory == BedRoomItemsModel.ElementSubCategory.window)
            {
                PromeniDesno();
                return;
            }
            else
            {
                Selektuj(BedRoomItemsModel.ElementSubCategory.window);
            }
        }

        // This runs after Selektuj for a tab switch, and on its own for indices outside 0 to 5.
        PodesiNotifikacijeNovihStvari();
    }

}
