/*
 * Runs the living-room decoration screen. While it is enabled, it moves the camera and some room
 * props into an editing layout. The player can step through wall, floor, carpet, game-console and
 * easel items, then buy, select or recolour the item shown. Taps reach Update as a raycast on the
 * HUD camera, and the name of the hit object picks the action. Category buttons go through
 * KliknutoKategorijaDugme and Selektuj, arrows through PromeniLevo and PromeniDesno, and every
 * path ends in SetujStanjeDugmeta, which sets the action button, the item name and the colour
 * slider. OnEnable and OnDisable must stay paired, because the offsets applied on entry are undone
 * only on exit.
 */
using UnityEngine;
using System.Linq;
using System;


public class DecorDnevnaSoba : MonoBehaviour
{

	public TextMesh coinsNumberTextMesh;
    public GameObject NewStuff;
    public GameObject[] DugmiciSelect;
    public GameObject[] PlaviDugmici;

    public TextMesh unlocksAtLevelText;
    public TextMesh cenaItemaOtkljucanoText;

    public TextMesh imeDelaText;
    public TextMesh imeZakljucanoText;
    public static DecorDnevnaSoba decorDnevnaSoba=null;
    private string rez;

    /// <summary>
    /// Starts as floor, but OnEnable switches to background before any input is handled, so this
    /// value is not what the player first sees.
    /// </summary>
    LivingRoomItemsModel.ElementSubCategory selectedSubCategory=LivingRoomItemsModel.ElementSubCategory.floor;
    

    LivingRoomItemController.SelectedItem trenutniBackground;
    LivingRoomItemController.SelectedItem trenutniFloor;
    LivingRoomItemController.SelectedItem trenutniCarpet;
    LivingRoomItemController.SelectedItem trenutniGameConsole;
    LivingRoomItemController.SelectedItem trenutniEasel;
    /// <summary>
    /// Items of the active category, refilled by Selektuj; findNextActiveElementToShow indexes it
    /// and wraps around its Length.
    /// </summary>
    LivingRoomItemController.LivingRoomItemsModelReordable SelectedCategoryItemList;
    /// <summary>
    /// Item currently previewed in the room, which may differ from the committed selection in
    /// LivingRoomItemController; its indexInList is where the arrow search starts.
    /// </summary>
    LivingRoomItemController.SelectedItem currentElemntInActiveList;
    /// <summary>
    /// Shifts the console, easel and additional-background parents down on entry and back up by the
    /// same amounts on exit. The changes are relative, so an unpaired call leaves them 0.09 or 0.18
    /// units off per call.
    /// </summary>
    void PodesiDodatnoElemente(bool onEntry)
    {
        float pomerajKonzolePlatna = 0.09F;
        Transform consolesParrent       =LivingRoomItemController.livingRoomItemController.ConsolesParent.transform;
        Transform easelsParrent         =LivingRoomItemController.livingRoomItemController.EaselsParrent.transform;
        Transform AdditionalElementsTransform = LivingRoomItemController.livingRoomItemController.AdditionalBackgroundElementsParrent.transform;
        float pomerajDodatniElementiZaPozadine = 0.18F;

        if (onEntry)
        {

            consolesParrent.position = new Vector3(consolesParrent.position.x, consolesParrent.position.y - pomerajKonzolePlatna, consolesParrent.position.z);
            easelsParrent.position   = new Vector3(easelsParrent.position.x  , easelsParrent.position.y   - pomerajKonzolePlatna, easelsParrent.position.z);
            AdditionalElementsTransform.position = new Vector3(AdditionalElementsTransform.position.x, AdditionalElementsTransform.position.y - pomerajDodatniElementiZaPozadine, AdditionalElementsTransform.position.z);
        }
        else
        {
            consolesParrent.position = new Vector3(consolesParrent.position.x, consolesParrent.position.y + pomerajKonzolePlatna, consolesParrent.position.z);
            easelsParrent.position   = new Vector3(easelsParrent.position.x  , easelsParrent.position.y   + pomerajKonzolePlatna, easelsParrent.position.z);
            AdditionalElementsTransform.position = new Vector3(AdditionalElementsTransform.position.x, AdditionalElementsTransform.position.y + pomerajDodatniElementiZaPozadine, AdditionalElementsTransform.position.z);

        }
    }
    /// <summary>
    /// Entry uses the Dress_ camera position, field of view and rotation, and raises the viewport's
    /// bottom edge to 20% of the screen height. Exit restores the normal room values and the
    /// full-screen viewport.
    /// </summary>
    void PodesiKameruZaSobu(bool onEntry)
    {
        if(onEntry)
        {
            Scene3dController.scene3dController.mainCamera.transform.localPosition=MainSetterController.Dress_PozKamereDnevnaSoba;
            Scene3dController.scene3dController.mainCamera.fieldOfView=MainSetterController.Dress_fieldOfViewKamereDnevnaSoba;
            Scene3dController.scene3dController.mainCamera.transform.eulerAngles=MainSetterController.Dress_RotacijaKamereDnevnaSoba;
            Scene3dController.scene3dController.mainCamera.rect=new Rect(0,0.2F,1,1);
        }
        else
        {
            Scene3dController.scene3dController.mainCamera.transform.localPosition=MainSetterController.PozKamereDnevnaSoba;
            Scene3dController.scene3dController.mainCamera.fieldOfView=MainSetterController.fieldOfViewKamereDnevnaSoba;
            Scene3dController.scene3dController.mainCamera.transform.eulerAngles=MainSetterController.RotacijaKamereDnevnaSoba;
            Scene3dController.scene3dController.mainCamera.rect=new Rect(0,0,1,1);
        }
    }
    void Awake()
    {
    }

    void TurnOnOffAdditionalElements(bool ON_OFF)
    {
        LivingRoomItemController.livingRoomItemController.AdditionalThings.SetActive(ON_OFF);
    }
	/// <summary>
	/// Order matters here. The camera and props are moved before Selektuj previews anything, and
	/// the flag is set back to true after Selektuj because Selektuj can already reach
	/// PodesiNotifikacijeNovihStvari and clear it. This way the slider reset there runs on every
	/// entry.
	/// </summary>
	void OnEnable () {
        MainSetterController.PogasiEffectsPotionsParrent();
        TurnOnOffAdditionalElements(false);

        PodesiKameruZaSobu(true);
        PodesiDodatnoElemente(true);
        AnimationController.animationControler.UgasiSlushanje();
        AnimationController.animationControler.ZaustaviCekanje(1);

        // Selektuj reads the brojNovih counters before they are recounted below, so on entry they
        // still hold the last counts taken, or zero the first time.
        LivingRoomItemsModel.ElementSubCategory subcat = LivingRoomItemsModel.ElementSubCategory.background;
        Selektuj(subcat);
        prviPutPodesavaNotif = true;
        PodesiNotifikacijeNovihStvari();
        SoundController.soundController.PustiLoop(77);
	}
	/// <summary>
	/// Leaving the screen restores the layout and calls SetItemsToSelected. The mission checks that
	/// follow run only after that, so they read the committed selection and not a previewed item.
	/// </summary>
	void OnDisable()
	{
        TurnOnOffAdditionalElements(true);

        PodesiKameruZaSobu(false);
        PodesiDodatnoElemente(false);



        zvukPozadina = false;
        LivingRoomItemController.livingRoomItemController.SetItemsToSelected();
        
        // Background and console/easel checks are guarded separately, so a null console or easel
        // does not stop the background missions from being reported.
        if(LivingRoomItemController.selectedItem_Background!=null)
        {
            if(LivingRoomItemController.selectedItem_Background.activeItem.elementIdentifier==LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom.icy_mountains_wall_lr.ToString())
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(43, 1, 43);
            }
            if(LivingRoomItemController.selectedItem_Background.activeItem.elementIdentifier==LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom.laponia_wall_lr.ToString())
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(65, 1, 65);
            }
        }

        // Both items must be the listed ones at the same moment; either alone reports nothing.
        if (LivingRoomItemController.selectedItem_GameConsole!=null && LivingRoomItemController.selectedItem_Easel!=null)
        {
            if (LivingRoomItemController.selectedItem_GameConsole.activeItem.elementIdentifier == LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom.gameconsole_snow_ball.ToString() &&
                LivingRoomItemController.selectedItem_Easel.activeItem.elementIdentifier == LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom.easel_christmas_easel.ToString())
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(67, 1, 67);
        }

		SoundController.soundController.ZaustaviSveZvuke ();
    }

    /// <summary>
    /// Searches from the current index in the given direction, wrapping at both ends, for up to
    /// Length steps, so the last step lands back on the start index. A newly unlocked item returns
    /// at once. Otherwise the first in-sale or owned item met is kept and returned after the full
    /// pass. For example, with Length 5, start 3 and right: indices 4, 0, 1, 2, 3 are visited, and
    /// if 4 is owned but 1 is newly unlocked, 1 wins.
    /// </summary>
    public LivingRoomItemController.SelectedItem findNextActiveElementToShow(bool rightDirection)
    {
        LivingRoomItemController.SelectedItem result = null;

        int activeElementIndex = -1;
        // With no current item and a non-empty list, element 0 is returned whatever its state.
        // With an empty list the loop never runs, and the method returns
        // currentElemntInActiveList, which is null.
        if (currentElemntInActiveList != null)
        {
            activeElementIndex = currentElemntInActiveList.indexInList;
        }
        else
        {
            Debug.LogWarning("Prolazi ovdeeeeeeeeeeeeeee");
            if (SelectedCategoryItemList.Length > 0)
                return new LivingRoomItemController.SelectedItem(SelectedCategoryItemList[0], 0);

        }

        int iteratorForLoop = 0;
        int arrayLength = SelectedCategoryItemList.Length;

        while (iteratorForLoop < arrayLength)
        {
            iteratorForLoop++;
            if (rightDirection)
            {
                activeElementIndex++;
            }
            else
            {
                activeElementIndex--;
            }
            // Going left from 0 gives -1, which wraps to Length - 1. Going right past the last
            // index gives Length, which wraps to 0.
            if (activeElementIndex < 0)
                activeElementIndex = arrayLength - 1;
            else
                if (activeElementIndex == arrayLength)
                    activeElementIndex = 0;

            ItemModel.ElementState state = SelectedCategoryItemList[activeElementIndex].GetElementCurrentState();
            if (SelectedCategoryItemList[activeElementIndex].isThisNewUnlockedElement())
                return new LivingRoomItemController.SelectedItem(SelectedCategoryItemList[activeElementIndex], activeElementIndex);

            if (state == ItemModel.ElementState.ElementInSale || state == ItemModel.ElementState.ElementOwned)
            {
                if (result == null)
                {
                    result = new LivingRoomItemController.SelectedItem(SelectedCategoryItemList[activeElementIndex], activeElementIndex);
                }
                continue;
            }
        }
        if (result != null)
            return result;
        // Nothing in sale, owned or new was found, so the preview stays on the current item.
        return currentElemntInActiveList;
    }

    /// <summary>
    /// Maps a category to LivingRoomItemController's static committed selection for it; categories
    /// not listed give null.
    /// </summary>
    LivingRoomItemController.SelectedItem returnSelectedItemInSubCattegory(LivingRoomItemsModel.ElementSubCategory subcategory)
    {

        if (subcategory == LivingRoomItemsModel.ElementSubCategory.background)
        {
            return LivingRoomItemController.selectedItem_Background;
        }

        if (subcategory == LivingRoomItemsModel.ElementSubCategory.floor)
        {
            return LivingRoomItemController.selectedItem_Floor;
        }
        if (subcategory == LivingRoomItemsModel.ElementSubCategory.carpet)
        {
            return LivingRoomItemController.selectedItem_Carpet;
        }
        if (subcategory == LivingRoomItemsModel.ElementSubCategory.gameconsole)
        {
            return LivingRoomItemController.selectedItem_GameConsole;
        }
        if (subcategory == LivingRoomItemsModel.ElementSubCategory.easel)
        {
            return LivingRoomItemController.selectedItem_Easel;
        }
        return null;
    }

    /// <summary>
    /// Counts of newly unlocked items per category, rebuilt by PodesiNotifikacijeNovihStvari;
    /// Selektuj uses them to decide whether to jump straight to a new item.
    /// </summary>
    bool zvukPozadina=false;
    int brojNovihZidova = 0;
    int brojNovihPodova = 0;
    int brojNovihTepiha = 0;
    int brojNovihKonzolaGames = 0;
    int brojNovihKonzolaVezbanje=0;
    /// <summary>
    /// Switches the editor to a category. The highlight index follows the order background 0, floor
    /// 1, carpet 2, game console 3, easel 4, so PlaviDugmici must be ordered the same way in the
    /// inspector.
    /// </summary>
    public void Selektuj(LivingRoomItemsModel.ElementSubCategory subcategory)
    {
        selectedSubCategory = subcategory;
        
        selectedSubCategory = subcategory;
        int indexZaSetovatiPlavoDugme = 0;
        if (subcategory == LivingRoomItemsModel.ElementSubCategory.background)
        {
            indexZaSetovatiPlavoDugme = 0;
        }
        if (subcategory == LivingRoomItemsModel.ElementSubCategory.floor)
        {
            indexZaSetovatiPlavoDugme = 1;
        }
        if (subcategory == LivingRoomItemsModel.ElementSubCategory.carpet)
        {
            indexZaSetovatiPlavoDugme = 2;
        }
        if (subcategory == LivingRoomItemsModel.ElementSubCategory.gameconsole)
        {
            indexZaSetovatiPlavoDugme = 3;
        }
        if (subcategory == LivingRoomItemsModel.ElementSubCategory.easel)
        {
            indexZaSetovatiPlavoDugme = 4;
        }
        

        for (int i = 0; i < PlaviDugmici.Length; i++)
        {
            if (i == indexZaSetovatiPlavoDugme)
            {
                string ime = PlaviDugmici[i].transform.parent.parent.gameObject.name;
                PlaviDugmici[i].SetActive(true);
                
            }
            else
            {
                PlaviDugmici[i].SetActive(false);
                string ime = PlaviDugmici[i].transform.parent.parent.gameObject.name;
                
            }
        }
        
        // Committed selections are refreshed before the list and the current item are read, so the
        // preview starts from what is actually chosen.
        VratiNaOdabrane();
        Debug.LogWarning("Iz selektuj funkcije --> selectedSubCategory je:"+selectedSubCategory);
        // The preview starts on the committed item of this category, which can be null when
        // nothing is selected there.
        SelectedCategoryItemList = LivingRoomItemController.livingRoomItemController.ReturnItemListMainModelPart(selectedSubCategory);
        currentElemntInActiveList = returnSelectedItemInSubCattegory(selectedSubCategory);

        // If the category has new items, PromeniDesno moves off the committed item so that
        // findNextActiveElementToShow can land on a new one; otherwise the committed item's state
        // is shown as is.
        if (subcategory == LivingRoomItemsModel.ElementSubCategory.background)
        {
            if (brojNovihZidova > 0)
                PromeniDesno();
            else
                SetujStanjeDugmeta();
        }
        else
        if (subcategory == LivingRoomItemsModel.ElementSubCategory.floor)
        {
            if (brojNovihPodova > 0)
                PromeniDesno();
            else
                SetujStanjeDugmeta();
        }
        else
        if (subcategory == LivingRoomItemsModel.ElementSubCategory.carpet)
        {
            if (brojNovihTepiha > 0)
                PromeniDesno();
            else
                SetujStanjeDugmeta();
        }
        else
        if (subcategory == LivingRoomItemsModel.ElementSubCategory.gameconsole)
        {
            if (brojNovihKonzolaGames > 0)
                PromeniDesno();
            else
                SetujStanjeDugmeta();
        }
        else
        if (subcategory == LivingRoomItemsModel.ElementSubCategory.easel)
        {
            if (brojNovihKonzolaVezbanje > 0)
                PromeniDesno();
            else
                SetujStanjeDugmeta();
        }
                
        
    }


    /// <summary>
    /// Sets the UI for the previewed item. Button 0 shows for no item or the item already selected,
    /// button 1 for owned but not selected, and button 2 for in sale, with the price. Other states
    /// leave the buttons as they were.
    /// </summary>
    void SetujStanjeDugmeta()
    {
        NewStuff.SetActive(false);
        
        // A null committed selection for the category is handled here too, because the owned
        // branch below dereferences it when comparing identifiers.
        if (currentElemntInActiveList == null || returnSelectedItemInSubCattegory(selectedSubCategory)==null)
        {
            
            PromeniDugme(0);
            imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(ItemModel.selectedNoneKey).stringValue;
            Debug.LogWarning("Stanje dugmeta---> currentElemntInActiveList == null");
        }
        else
        {

            if (currentElemntInActiveList.activeItem.GetElementCurrentState() == ItemModel.ElementState.ElementInSale)
            {
                PromeniDugme(2);
                imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(currentElemntInActiveList.activeItem.elementIdentifier.ToString()).stringValue;
                cenaItemaOtkljucanoText.text = currentElemntInActiveList.activeItem.getElementPrice().ToString();
                Debug.LogWarning("Stanje dugmeta---> element se prodaje");

            }
            else if (currentElemntInActiveList.activeItem.GetElementCurrentState() == ItemModel.ElementState.ElementOwned)
            {
                imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(currentElemntInActiveList.activeItem.elementIdentifier.ToString()).stringValue;

                // Items are compared by unique identifier, not by reference, to decide whether the
                // previewed owned item is the one already chosen.
                if (currentElemntInActiveList.activeItem.GetUniqueElementIdentifier() == (returnSelectedItemInSubCattegory(selectedSubCategory)).activeItem.GetUniqueElementIdentifier())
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
            
            // The new flag is cleared as soon as the item is shown, so the NewStuff badge appears
            // once per item. The recount at the end of this method then lowers that category's
            // badge by one.
            if (currentElemntInActiveList.activeItem.isThisNewUnlockedElement())
            {
                currentElemntInActiveList.activeItem.SetAsNewUnlockedElement(false);
                NewStuff.SetActive(true);
            }
            // The placeholder item's identifier is its category followed by NoneSelected; for it
            // the item name is replaced by the shared none text.
            if (currentElemntInActiveList.activeItem.GetUniqueElementIdentifier() == currentElemntInActiveList.activeItem.elementCategory + LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom.NoneSelected.ToString())
            {
                imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(ItemModel.selectedNoneKey).stringValue;
            }
            ProveriDaLiDaPaliSliderBoja();
            PodesiNotifikacijeNovihStvari();

        }
        
    }
    
    public GameObject notifZid;
    public GameObject notifPod;
    public GameObject notifTepih;
    public GameObject notifKonzolaGames;
    public GameObject notifKonzolaVezbanje;

    bool prviPutPodesavaNotif=true;
    /// <summary>
    /// Recounts newly unlocked items in all five controller arrays and shows a badge only for
    /// categories with at least one. Each badge object needs a TextMesh on its child at index 1,
    /// which gets the count. On the first call after entry, it also calls Zadnja_pozicija(1) on the
    /// slider while the component is disabled, then enables it again.
    /// </summary>
    void PodesiNotifikacijeNovihStvari()
    {
        

        brojNovihZidova = 0;
        brojNovihPodova = 0;
        brojNovihTepiha = 0;
        brojNovihKonzolaGames = 0;
        brojNovihKonzolaVezbanje=0;


        foreach (LivingRoomItemsModel i in LivingRoomItemController.livingRoomItemController.backgrounds.Array)
        {
            if (i.isThisNewUnlockedElement())
            {
                brojNovihZidova++;
            }
        }

        foreach (LivingRoomItemsModel i in LivingRoomItemController.livingRoomItemController.floors.Array)
        {
            if (i.isThisNewUnlockedElement())
            {
                brojNovihPodova++;
            }
        }

        foreach (LivingRoomItemsModel i in LivingRoomItemController.livingRoomItemController.carpets.Array)
        {
            if (i.isThisNewUnlockedElement())
            {
                brojNovihTepiha++;
            }
        }

        foreach (LivingRoomItemsModel i in LivingRoomItemController.livingRoomItemController.gameConsoles.Array)
        {
            if (i.isThisNewUnlockedElement())
            {
                brojNovihKonzolaGames++;
            }
        }
        foreach (LivingRoomItemsModel i in LivingRoomItemController.livingRoomItemController.Easels.Array)
        {
            if (i.isThisNewUnlockedElement())
            {
                brojNovihKonzolaVezbanje++;
            }
        }


        //ako je broj novih zidova veci od 0 upali notifikaciju, u suprotnom zatvori
        if (brojNovihZidova > 0)
        {
            notifZid.SetActive(true);
            notifZid.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihZidova.ToString();
        }
        else
        {
            notifZid.SetActive(false);
        }


        //ako je broj novih podova veci od 0 upali notifikaciju, u suprotnom zatvori
        if (brojNovihPodova > 0)
        {
            notifPod.SetActive(true);
            notifPod.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihPodova.ToString();
        }
        else
        {
            notifPod.SetActive(false);
        }
       

        //ako je broj novih tepiha veci od 0 upali notifikaciju, u suprotnom zatvori
        if (brojNovihTepiha > 0)
        {
            notifTepih.SetActive(true);
            notifTepih.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihTepiha.ToString();
        }
        else
        {
            notifTepih.SetActive(false);
        }
       


        //ako je broj novih konzola za igru veci od 0 upali notifikaciju, u suprotnom zatvori
        if (brojNovihKonzolaGames > 0)
        {
            notifKonzolaGames.SetActive(true);
            notifKonzolaGames.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihKonzolaGames.ToString();
        }
        else
        {
            notifKonzolaGames.SetActive(false);
        }


        //ako je broj novih konzola za vezbanje veci od 0 upali notifikaciju, u suprotnom zatvori
        if (brojNovihKonzolaVezbanje > 0)
        {
            notifKonzolaVezbanje.SetActive(true);
            notifKonzolaVezbanje.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihKonzolaVezbanje.ToString();
        }
        else
        {
            notifKonzolaVezbanje.SetActive(false);
        }


        if (prviPutPodesavaNotif == true)
        {
            prviPutPodesavaNotif = false;

            slajder.GetComponent<Slajder_i_Kliker>().enabled = false;
            slajder.GetComponent<Slajder_i_Kliker>().Zadnja_pozicija(1);
            slajder.GetComponent<Slajder_i_Kliker>().enabled = true;
        }
    }
    /// <summary>
    /// Set when the premium button opens the full-game or special-offer screen from here; it is
    /// left for other code to read and is not cleared in this file.
    /// </summary>
    public static bool buyFullGameIzDecorDnevne;
	
	
    /// <summary>
    /// Escape either asks the object named Komunikacija to close the Chartboost view, when that
    /// flag is set, or returns to the previous room. Taps act on release only if the same named
    /// object is hit on press and release, so sliding off a button cancels it.
    /// </summary>
    void Update ()
    {

		if(Input.GetKeyUp(KeyCode.Escape))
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

		// The pressed name is kept in rez until release. A miss gives an empty string, which never
		// contains Duggme.
		if(Input.GetMouseButtonDown(0))
		{
			rez=RaycastFunct(Input.mousePosition);
			if(rez.Contains("Duggme"))
			{
				AnimacijaDugmeta(rez,0);
			}
            
        }
		else if(Input.GetMouseButtonUp(0))
		{
			// Dispatch is by object name, so renaming a button object in the scene silently
			// disables its branch.
			if(rez.Contains("Duggme"))
			{
				string rez2=RaycastFunct(Input.mousePosition);
				if(rez==rez2)
				{
					if(rez2=="StrelicaLevoDuggme")
					{

                        SoundController.soundController.PustiZvuk(74);
                        PromeniLevo();
					}
					else
						if(rez2=="StrelicaDesnoDuggme")
					{

                        SoundController.soundController.PustiZvuk(74);
                        PromeniDesno();
				}
				else
						if(rez2=="ZakljucanoDuggme")
					{
                        SoundController.soundController.PustiZvuk(76);
                        Debug.Log("zakljucano je kupi ga skuplje");
					}
					else
						if(rez2=="PremiumDuggme")
					{
                        SoundController.soundController.PustiZvuk(6);
                        Debug.Log("PremiumDugme");

						// The flag is set before either screen opens; prikaziSpecial decides
						// whether the special offer replaces the full-game purchase screen.
						buyFullGameIzDecorDnevne=true;
                        if (!Komunikacija.prikaziSpecial)
                        {

                            ScreenFlowController.screenFlowController.UpaliBuyFullGame();
                        }
                        else
                        {

                            ScreenFlowController.screenFlowController.UpaliSpecialOffer();
                        }
					} 
					else
						if(rez2=="ZakljucanoDuggmeBojanka")
					{
                        SoundController.soundController.PustiZvuk(76);
                        Debug.Log("ZakljucanoDuggmeBojanka");
						// The value written under BrojBojankeIzDekora is 10 + 5 = 15, set together
						// with the static flag before the colouring screen opens.
						ScreenFlowController.paliBojankeIzDekora=true;
						int pom=10;
						pom+=5;
						PlayerPrefs.SetInt("BrojBojankeIzDekora",pom);
						ScreenFlowController.screenFlowController.UpaliBojanke();
					} 
					else
						if(rez2=="OtkljucanoDuggme")
					{
                        Debug.Log("otkljucano je kupi ga");
                        OtkljucanoJeKupi();

                        SoundController.soundController.PustiZvuk(1);
                    }
                    else
                        if (rez2 == "UpaljenoDuggme")
                    {
                        ///Voditel izbora noveg izgleda
                        SoundController.soundController.PustiZvuk(78);
                        IzaberiDeo();

                        Debug.LogError("otkljucano je i kupljeno podesi ovaj deo");
                    }
                    else
                    if(rez2=="CloseDuggme")
                    {
                        ///Voditel Izlaza i vracanja na Living room
                        
                        SoundController.soundController.PustiZvuk(0);
                        ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
					}

                    else
                    if (rez2 == "CoinsHolderDuggme")
                    {
                        
                        SoundController.soundController.PustiZvuk(0);
                        ScreenFlowController.screenFlowController.UpaliShopZaCoins();
                    }
                    // Runs after any matching press and release on a Duggme object, even one with
                    // no branch above, so badges reflect any new flags cleared by the action.
                    PodesiNotifikacijeNovihStvari();
                }
			}
			
			// Runs on every release that follows a press, whether or not an action fired, so the
			// pressed animation is always reset.
			AnimacijaDugmeta(rez,1);
			
			
		}
    }
    private string pom = string.Empty;
    /// <summary>
    /// Requires a previewed item. Only the coin check is made here; when it passes, the item
    /// becomes owned and is committed through IzaberiDeo, and otherwise the not-enough-coins dialog
    /// opens.
    /// </summary>
    void OtkljucanoJeKupi()
    {
        if (CoinsDiamondsController.coinsDiamondsController.ProveriDaLiImaDovoljnoKoina(currentElemntInActiveList.activeItem.getElementPrice()))
        {
            currentElemntInActiveList.activeItem.SetElementState(ItemModel.ElementState.ElementOwned);
            IzaberiDeo();
        }
        else
        {
            ScreenFlowController.screenFlowController.UpaliNotEnoughCoinsDijalog();
        }
    }
    /// <summary>
    /// Both arrows preview the found item in the room through ActivateSomeItem without committing
    /// it; only IzaberiDeo writes the choice.
    /// </summary>
    public void PromeniLevo()
    {
        currentElemntInActiveList = findNextActiveElementToShow(false);
        LivingRoomItemController.livingRoomItemController.ActivateSomeItem(selectedSubCategory, currentElemntInActiveList);
        SetujStanjeDugmeta();
    }
    public void PromeniDesno()
    {
        currentElemntInActiveList = findNextActiveElementToShow(true);
        LivingRoomItemController.livingRoomItemController.ActivateSomeItem(selectedSubCategory, currentElemntInActiveList);
        SetujStanjeDugmeta();
    }
    /// <summary>
    /// Commits the previewed item. It writes the item to PlayerPrefs, then refreshes the committed
    /// selections, so SetujStanjeDugmeta sees the previewed item equal to the selected one and
    /// shows button 0.
    /// </summary>
    public void IzaberiDeo()
    {
        AnimationController.RadujeSeZbogPromeneDekora = true;
        upisiUPlayerPrefsNoviIzabranElement();
        VratiNaOdabrane();
        SetujStanjeDugmeta();
    }
    /// <summary>
    /// Each category has its own PlayerPrefs key holding the item's unique identifier. A null
    /// previewed item throws on the first line, so callers must have one.
    /// </summary>
    void upisiUPlayerPrefsNoviIzabranElement()
    {
        string touniqueelemidf = currentElemntInActiveList.activeItem.GetUniqueElementIdentifier().ToString();
        if (selectedSubCategory == LivingRoomItemsModel.ElementSubCategory.background)
        {
            PlayerPrefs.SetString(LivingRoomItemsModel.LIVING_ROOM_ACTIVE_BACKGROUND_PREFS_KEY, touniqueelemidf);
        }

        if (selectedSubCategory == LivingRoomItemsModel.ElementSubCategory.floor)
        {
            PlayerPrefs.SetString(LivingRoomItemsModel.LIVING_ROOM_ACTIVE_FLOOR_PREFS_KEY, touniqueelemidf);
        }
        if (selectedSubCategory == LivingRoomItemsModel.ElementSubCategory.carpet)
        {
            PlayerPrefs.SetString(LivingRoomItemsModel.LIVING_ROOM_ACTIVE_CARPET_PREFS_KEY, touniqueelemidf);
        }
        if (selectedSubCategory == LivingRoomItemsModel.ElementSubCategory.gameconsole)
        {
            PlayerPrefs.SetString(LivingRoomItemsModel.LIVING_ROOM_ACTIVE_GAME_CONSOLE_PREFS_KEY, touniqueelemidf);
        }
        if (selectedSubCategory == LivingRoomItemsModel.ElementSubCategory.easel)
        {
            PlayerPrefs.SetString(LivingRoomItemsModel.LIVING_ROOM_ACTIVE_EASEL_PREFS_KEY, touniqueelemidf);
        }

        // Save flushes the PlayerPrefs write to disk at once rather than at application exit.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Reloads the controller's committed selections and caches them, then calls
    /// Resources.UnloadUnusedAssets to release assets that nothing references any more after items
    /// were swapped.
    /// </summary>
    public void VratiNaOdabrane()
    {
        LivingRoomItemController.livingRoomItemController.SetItemsToSelected();
        trenutniBackground = LivingRoomItemController.selectedItem_Background;
        trenutniFloor = LivingRoomItemController.selectedItem_Floor;
        trenutniCarpet = LivingRoomItemController.selectedItem_Carpet;
        trenutniGameConsole = LivingRoomItemController.selectedItem_GameConsole;
        trenutniEasel = LivingRoomItemController.selectedItem_Easel;
        Resources.UnloadUnusedAssets();
    }
    /// <summary>
    /// Shows only the button at index koji and resets the scale of every button to 1, including the
    /// hidden ones. An index outside the array hides them all.
    /// </summary>
    public void PromeniDugme(int koji)
    {
        for (int i = 0; i < DugmiciSelect.Length; i++)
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

    void PrikaziNemaPare()
    {
        Debug.Log("nema novcice");

        ScreenFlowController.screenFlowController.UpaliNotEnoughCoinsDijalog();
    }




    /// <summary>
    /// Casts from the HUD camera up to 30 units and returns the name of the first object hit, or an
    /// empty string for a miss.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {

        RaycastHit hit;

        Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71F);


        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;



    }
    /// <summary>
    /// On press, the name is stored in pom, so the release call resets the Animator bool on the
    /// same object even if arg differs. GameObject.Find returns the first active object with that
    /// name, and objects without an Animator are skipped.
    /// </summary>
    void AnimacijaDugmeta(string arg,int on)
    {

       
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
                if(GameObject.Find(pom).GetComponent<Animator>()!=null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else
        {

            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }

    public GameObject MenjanjeBoja;
    /// <summary>
    /// Passes a palette index to the previewed item, so a previewed item must exist when the colour
    /// slider calls this.
    /// </summary>
    public void ObojiElement(int indeksBoje)
    {
        currentElemntInActiveList.activeItem.ColourElement(indeksBoje);
    }
    
	public Transform slajder;
    /// <summary>
    /// Shows the colour slider only when a previewed item exists and is marked ColorableObject;
    /// otherwise the slider is hidden.
    /// </summary>
    void ProveriDaLiDaPaliSliderBoja()
    {

        if (currentElemntInActiveList == null)
        {
            UgasiSliderZaBoje();
        }
        else
            if (currentElemntInActiveList.activeItem.ColorableObject == true)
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
        // The slider child must be named MenjanjeBojaSlider. It receives the shared palette and
        // the item's current colour index before it is shown, so it opens on the item's colour.
        MenjanjeBoja.transform.Find("MenjanjeBojaSlider").gameObject.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(ItemModel.colourPaletteStatic, currentElemntInActiveList.activeItem.GetElementColorIndex());
        MenjanjeBoja.SetActive(true);
    }

    void UgasiSliderZaBoje()
    {
        MenjanjeBoja.SetActive(false);
    }

    /// <summary>
    /// Indices 0 to 4 follow the same category order as Selektuj. Tapping the category already open
    /// acts like the right arrow and returns early, skipping the recount at the end, which
    /// PromeniDesno already reaches through SetujStanjeDugmeta when an item is previewed.
    /// </summary>
    public void KliknutoKategorijaDugme(int indeksDugmete)
    {
        

        
        
        if (indeksDugmete == 0)
        {
            // zvukPozadina is set true for walls and floors and false for the other three
            // categories.
            zvukPozadina = true;
            SoundController.soundController.PustiZvuk(51);
            if (selectedSubCategory == LivingRoomItemsModel.ElementSubCategory.background)
            {
                PromeniDesno();
                return;
            }
            else
                Selektuj(LivingRoomItemsModel.ElementSubCategory.background);
        }
        else
                if (indeksDugmete == 1)
        {
            zvukPozadina = true;
            SoundController.soundController.PustiZvuk(51);
            if (selectedSubCategory == LivingRoomItemsModel.ElementSubCategory.floor)
            {
                PromeniDesno();
                return;
            }
            else
                Selektuj(LivingRoomItemsModel.ElementSubCategory.floor);
        }
        else
                if (indeksDugmete == 2)
        {
            zvukPozadina = false;
            SoundController.soundController.PustiZvuk(51);
            if (selectedSubCategory == LivingRoomItemsModel.ElementSubCategory.carpet)
            {
                PromeniDesno();
                return;
            }
            else
                Selektuj(LivingRoomItemsModel.ElementSubCategory.carpet);
        }
        else
                if (indeksDugmete == 3)
        {
            zvukPozadina = false;
            SoundController.soundController.PustiZvuk(51);
            if (selectedSubCategory == LivingRoomItemsModel.ElementSubCategory.gameconsole)
            {
                PromeniDesno();
                return;
            }
            else
                Selektuj(LivingRoomItemsModel.ElementSubCategory.gameconsole);
        }
        else
                if (indeksDugmete == 4)
        {
            zvukPozadina = false;
            SoundController.soundController.PustiZvuk(51);
            if (selectedSubCategory == LivingRoomItemsModel.ElementSubCategory.easel)
            {
                PromeniDesno();
                return;
            }
            else
                Selektuj(LivingRoomItemsModel.ElementSubCategory.easel);
        }
       

        PodesiNotifikacijeNovihStvari();
    }
}
