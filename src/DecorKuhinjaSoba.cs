/// <summary>
/// Drives the kitchen decoration screen, where the player browses five subcategories (wall,
/// tablecloth, refrigerator, window, kitchen desk), previews items, buys them with coins and
/// chooses which owned item is in use. OnEnable moves the camera to the decor view, opens the wall
/// list and counts new unlocks. Update turns taps on the HUD camera into actions, and acts only
/// when the press and the release hit the same object. Browsing previews items through
/// KitchenRoomItemController.ActivateSomeItem, while IzaberiDeo saves the choice to PlayerPrefs and
/// reapplies the saved selections. OnDisable restores the camera and checks mission goals against
/// the saved items.
/// </summary>
public class DecorKuhinjaSoba : UnityEngine.MonoBehaviour
{
    public static DecorKuhinjaSoba decorKuhinjaSoba;

    public UnityEngine.TextMesh coinsNumberTextMesh;

    /// <summary>
    /// Action buttons switched by PromeniDugme, which uses only the first four entries.
    /// SetujStanjeDugmeta shows index 0 when there is nothing to do or the item is already in use,
    /// 1 for an owned item that can be chosen, and 2 for an item on sale.
    /// </summary>
    public UnityEngine.GameObject[] DugmiciSelect;

    /// <summary>
    /// Highlights for the subcategory buttons. Selektuj shows only the entry whose index matches
    /// the open subcategory: wall 0, tablecloth 1, refrigerator 2, window 3, kitchen desk 4.
    /// </summary>
    public UnityEngine.GameObject[] PlaviDugmici;

    /// <summary>
    /// Marker shown by SetujStanjeDugmeta when the previewed item still carried the new-unlock
    /// flag. It is hidden again on every refresh.
    /// </summary>
    public UnityEngine.GameObject NewStuff;

    public UnityEngine.TextMesh unlocksAtText;
    /// <summary>
    /// Price of the previewed item, written only while that item is on sale.
    /// </summary>
    public UnityEngine.TextMesh cenaItemaOtkljucanoText;
    /// <summary>
    /// Name of the previewed item, or the none text when there is no item or an empty choice is
    /// shown.
    /// </summary>
    public UnityEngine.TextMesh imeDelaText;

    /// <summary>
    /// Badge for one subcategory. Its child at index 1 holds a TextMesh with the count of new
    /// unlocks, written by PodesiNotifikacijeNovihStvari.
    /// </summary>
    public UnityEngine.GameObject notifZid;
    public UnityEngine.GameObject notifStoljnak;
    public UnityEngine.GameObject notifFrizider;
    public UnityEngine.GameObject notifKomoda;
    public UnityEngine.GameObject notifProzor;

    /// <summary>
    /// Name of the object hit when the mouse went down. On release it must equal the name hit then,
    /// so dragging off a button cancels the tap.
    /// </summary>
    private string rez;

    /// <summary>
    /// Snapshot of the controller's saved selection, refreshed by VratiNaOdabrane; the four fields
    /// below work the same way.
    /// </summary>
    private KitchenRoomItemController.SelectedItem trenutniWall;

    private KitchenRoomItemController.SelectedItem trenutniTableCloth;

    private KitchenRoomItemController.SelectedItem trenutniRefrigirator;

    private KitchenRoomItemController.SelectedItem trenutniWindow;

    private KitchenRoomItemController.SelectedItem trenutniKitchenDesk;

    /// <summary>
    /// Items of the open subcategory. Selektuj reloads this list and findNextActiveElementToShow
    /// walks it.
    /// </summary>
    private KitchenRoomItemController.KitchenRoomItemModelReordable SelectedCategoryItemList;

    private KitchenRoomItemsModel.ElementSubCategory selectedSubCategory;

    /// <summary>
    /// Item currently previewed. It differs from the saved selection while the player browses, and
    /// it becomes the saved selection after IzaberiDeo.
    /// </summary>
    private KitchenRoomItemController.SelectedItem currentElemntInActiveList;

    /// <summary>
    /// New-unlock counts from the latest PodesiNotifikacijeNovihStvari run. Selektuj reads them to
    /// decide whether to jump straight to a new item.
    /// </summary>
    private int brojNovihZidova;
    private int brojNovihFrizidera;
    private int brojNovihStoljnaka;
    private int brojNovihProzora;
    private int brojNovihKomoda;

    /// <summary>
    /// When true, the next PodesiNotifikacijeNovihStvari call also moves the slider to its end
    /// position and clears the flag. OnEnable sets it again on each entry.
    /// </summary>
    private bool prviPutPodesavaNotif = true;

    /// <summary>
    /// Slider whose Slajder_i_Kliker component is moved to its end position once per entry.
    /// </summary>
    public UnityEngine.Transform slajder;

    /// <summary>
    /// Root of the colour changer. Its child MenjanjeBojaSlider holds the SliderClickerRotational
    /// that gets the palette.
    /// </summary>
    public UnityEngine.GameObject MenjanjeBoja;

    /// <summary>
    /// Name of the button whose press animation is running, so that the release clears the same
    /// button.
    /// </summary>
    private string pom = string.Empty;

    private void Awake()
    {
    }

    /// <summary>
    /// On entry the decor camera pose is used and the viewport starts at 20% of screen height. On
    /// exit the normal room pose and the full viewport come back.
    /// </summary>
    private void PodesiKameruZaSobu(bool onEntry)
    {
        if (onEntry) {
            Scene3dController.scene3dController.mainCamera.transform.localPosition = MainSetterController.Dress_PozKamereKuhinjaSoba;
            Scene3dController.scene3dController.mainCamera.fieldOfView = MainSetterController.Dress_fieldOfViewKamereKuhinjaSoba;
            Scene3dController.scene3dController.mainCamera.transform.eulerAngles = MainSetterController.Dress_RotacijaKamereKuhinjaSoba;
            Scene3dController.scene3dController.mainCamera.rect = new UnityEngine.Rect(0f, 0.2f, 1f, 1f);
        }
        else {
            Scene3dController.scene3dController.mainCamera.transform.localPosition = MainSetterController.PozKamereKuhinjaSoba;
            Scene3dController.scene3dController.mainCamera.fieldOfView = MainSetterController.fieldOfViewKamereKuhinjaSoba;
            Scene3dController.scene3dController.mainCamera.transform.eulerAngles = MainSetterController.RotacijaKamereKuhinjaSoba;
            Scene3dController.scene3dController.mainCamera.rect = new UnityEngine.Rect(0f, 0f, 1f, 1f);
        }
    }

    private void TurnOnOffAdditionalElements(bool ON_OFF)
    {
        KitchenRoomItemController.kitchenRoomItemController.AdditionalThings.SetActive(ON_OFF);
    }

    private void OnEnable() /*aktvirana scena dekor kuhinja*/
    {
        MainSetterController.PogasiEffectsPotionsParrent();

        // The controller's AdditionalThings object is hidden while decorating, and OnDisable shows
        // it again.
        TurnOnOffAdditionalElements(false);
        PodesiKameruZaSobu(true);
        AnimationController.animationControler.UgasiSlushanje();
        AnimationController.animationControler.ZaustaviCekanje(1);

        KitchenRoomItemsModel.ElementSubCategory subcat = KitchenRoomItemsModel.ElementSubCategory.wall;

        Selektuj(subcat);
        // The flag is set after Selektuj, so the recount that follows repositions the slider even
        // if a recount inside Selektuj already used the flag.
        prviPutPodesavaNotif = true;
        PodesiNotifikacijeNovihStvari();
        SoundController.soundController.PustiLoop(77);

    }

    private void OnDisable() /*deaktivirana scena dekor kuhinja*/
    {
        PullKitchenTableUp(false);

        TurnOnOffAdditionalElements(true);
        PodesiKameruZaSobu(false);
        // Called before the mission checks, which read the controller's selectedItem_ fields.
        KitchenRoomItemController.kitchenRoomItemController.SetItemsToSelected();
        // Mission 75 is reported only when the snowman fridge and the cheerful window are both the
        // saved choices. Each field is tested for null first.
        if (KitchenRoomItemController.selectedItem_Refrigirator != null && KitchenRoomItemController.selectedItem_Refrigirator.activeItem.elementIdentifier == KitchenRoomItemsModel.EnumOfIdentifiersForKitchenRoom.snowman_fridge.ToString() && KitchenRoomItemController.selectedItem_Window != null && KitchenRoomItemController.selectedItem_Window.activeItem.elementIdentifier == KitchenRoomItemsModel.EnumOfIdentifiersForKitchenRoom.cheerful_window.ToString()) {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(75, 1, 75);
        }

        // Mission 85 needs the christmas tablecloth as the saved tablecloth.
        if (KitchenRoomItemController.selectedItem_TableCloth != null && KitchenRoomItemController.selectedItem_TableCloth.activeItem.elementIdentifier == KitchenRoomItemsModel.EnumOfIdentifiersForKitchenRoom.christmas_tablecloth.ToString()) {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(85, 1, 85);
        }
        SoundController.soundController.ZaustaviSveZvuke();
    }

    /// <summary>
    /// Walks the list one step at a time in the given direction, wrapping at both ends, for at most
    /// one full lap. A newly unlocked item is returned at once; otherwise the first item on sale or
    /// owned is kept, so new unlocks win over nearer items, and items in any other state are
    /// skipped. Example: with four items, current index 3 and direction right, it visits 0, 1, 2,
    /// 3; if 1 is owned and 2 is new, 2 is returned.
    /// </summary>
    public KitchenRoomItemController.SelectedItem findNextActiveElementToShow(bool rightDirection)
    {
        KitchenRoomItemController.SelectedItem foundNext = null;

        int indeksElementaOvde = -1;
       

        // With no current item, the first entry is returned without any state check. An empty list
        // falls through, the loop does not run, and null is returned.
        if (currentElemntInActiveList != null) {
            indeksElementaOvde = currentElemntInActiveList.indexInList;
        }
        else {
            UnityEngine.Debug.LogWarning("Prolazi ovdeeeeeeeeeeeeeee");
            if (SelectedCategoryItemList.Length > 0)
                return new KitchenRoomItemController.SelectedItem(SelectedCategoryItemList[0], 0);
        }

        // Length steps end back at the starting index, so the current item is itself a candidate
        // when nothing else qualifies. If nothing qualifies at all, the current item is returned.
        for (int ind = 0; ind < SelectedCategoryItemList.Length; ind++) {
            if (rightDirection)
                indeksElementaOvde++;
            else
                indeksElementaOvde--;

            // Steps are always of one, so only -1 and Length can occur and need wrapping.
            if (indeksElementaOvde < 0)
                indeksElementaOvde = SelectedCategoryItemList.Length - 1;
            else if (indeksElementaOvde == SelectedCategoryItemList.Length)
                indeksElementaOvde = 0;


            ItemModel.ElementState trenStanje = SelectedCategoryItemList[indeksElementaOvde].GetElementCurrentState();

            if (SelectedCategoryItemList[indeksElementaOvde].isThisNewUnlockedElement()) {
                return new KitchenRoomItemController.SelectedItem(SelectedCategoryItemList[indeksElementaOvde], indeksElementaOvde);
            }
            else if (trenStanje == ItemModel.ElementState.ElementInSale || trenStanje == ItemModel.ElementState.ElementOwned) {
                if (foundNext == null) {
                    foundNext = new KitchenRoomItemController.SelectedItem(SelectedCategoryItemList[indeksElementaOvde], indeksElementaOvde);
                }
            }
        }
        if (foundNext == null) {
            return currentElemntInActiveList;
        }
        else
            return foundNext;
    }

    /// <summary>
    /// Maps a subcategory to the controller's saved selection for it. Any other value gives null.
    /// </summary>
    private KitchenRoomItemController.SelectedItem returnSelectedItemInSubCattegory(KitchenRoomItemsModel.ElementSubCategory subcategory)
    {
        if (subcategory == KitchenRoomItemsModel.ElementSubCategory.wall)
            return KitchenRoomItemController.selectedItem_Wall;
        else if (subcategory == KitchenRoomItemsModel.ElementSubCategory.tablecloth)
            return KitchenRoomItemController.selectedItem_TableCloth;
        else if (subcategory == KitchenRoomItemsModel.ElementSubCategory.refrigirator)
            return KitchenRoomItemController.selectedItem_Refrigirator;
        else if (subcategory == KitchenRoomItemsModel.ElementSubCategory.window)
            return KitchenRoomItemController.selectedItem_Window;
        else if (subcategory == KitchenRoomItemsModel.ElementSubCategory.kitchendesk)
            return KitchenRoomItemController.selectedItem_KitchenDesk;

        return null;
    }
     
    private void PullKitchenTableUp(bool Up)
    {
        if (Up) {
        }
        else {
        }
    }


    /// <summary>
    /// Opens a subcategory: it lights that subcategory's button, refreshes the saved selections,
    /// loads the item list and starts on the saved item.
    /// </summary>
    public void Selektuj(KitchenRoomItemsModel.ElementSubCategory subcategory)
    {
        PullKitchenTableUp(false);
        selectedSubCategory = subcategory;

        // An unknown subcategory falls back to index 0 and lights the wall button.
        int indeksPodkat = 0;
        if (subcategory == KitchenRoomItemsModel.ElementSubCategory.wall) {
            indeksPodkat = 0;
        }
        else if (subcategory == KitchenRoomItemsModel.ElementSubCategory.tablecloth) {
            PullKitchenTableUp(true);
            indeksPodkat = 1;
        }
        else if (subcategory == KitchenRoomItemsModel.ElementSubCategory.refrigirator) {
            indeksPodkat = 2;
        }
        else if (subcategory == KitchenRoomItemsModel.ElementSubCategory.window) {
            indeksPodkat = 3;
        }
        else if (subcategory == KitchenRoomItemsModel.ElementSubCategory.kitchendesk) {
            indeksPodkat = 4;
        }

        for (int i = 0; i < PlaviDugmici.Length; i++) {
            if (i == indeksPodkat) {
                string ime = PlaviDugmici[i].transform.parent.parent.gameObject.name;
                PlaviDugmici[i].SetActive(true);
            }
            else {
                PlaviDugmici[i].SetActive(false);
                string ime = PlaviDugmici[i].transform.parent.parent.gameObject.name;
            }
        }

        // Runs before the list is loaded, so currentElemntInActiveList starts from the saved
        // selection just read from the controller.
        VratiNaOdabrane();
        UnityEngine.Debug.LogWarning("Iz selektuj funkcije --> selectedSubCategory je:" + selectedSubCategory);
        SelectedCategoryItemList = KitchenRoomItemController.kitchenRoomItemController.ReturnItemListMainModelPart(selectedSubCategory);
        currentElemntInActiveList = returnSelectedItemInSubCattegory(selectedSubCategory);


        // When the subcategory has new unlocks, PromeniDesno jumps to one, because
        // findNextActiveElementToShow prefers them, and refreshes the buttons. Otherwise only the
        // buttons are refreshed.
        if (subcategory == KitchenRoomItemsModel.ElementSubCategory.wall && brojNovihZidova > 0) {
            PromeniDesno();
        }
        else if (subcategory == KitchenRoomItemsModel.ElementSubCategory.tablecloth && brojNovihStoljnaka > 0) {
            PromeniDesno();
        }
        else if (subcategory == KitchenRoomItemsModel.ElementSubCategory.refrigirator && brojNovihFrizidera > 0) {
            PromeniDesno();
        }
        else if (subcategory == KitchenRoomItemsModel.ElementSubCategory.window && brojNovihProzora > 0) {
            PromeniDesno();
        }
        else if (subcategory == KitchenRoomItemsModel.ElementSubCategory.kitchendesk && brojNovihKomoda > 0) {
            PromeniDesno();
        }
        else {
            SetujStanjeDugmeta();
        }


    }

    /// <summary>
    /// Picks the action button and name text for the previewed item, then updates the new-item
    /// marker, the colour slider and the badges.
    /// </summary>
    private void SetujStanjeDugmeta()
    {
        NewStuff.SetActive(false);

        // With no previewed item or no saved one there is nothing to compare. Button 0 and the
        // none text are shown, and the marker, slider and badge updates are skipped.
        if (currentElemntInActiveList == null || returnSelectedItemInSubCattegory(selectedSubCategory) == null) {
            PromeniDugme(0);
            imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(ItemModel.selectedNoneKey).stringValue;

            UnityEngine.Debug.LogWarning("Stanje dugmeta---> currentElemntInActiveList == null");
            return;
        }
        else if (currentElemntInActiveList.activeItem.GetElementCurrentState() == ItemModel.ElementState.ElementInSale) {
            // On sale: button 2 is shown together with the item's name and price.
            PromeniDugme(2);

            imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(currentElemntInActiveList.activeItem.elementIdentifier.ToString()).stringValue;
            cenaItemaOtkljucanoText.text = currentElemntInActiveList.activeItem.getElementPrice().ToString();
            UnityEngine.Debug.LogWarning("Stanje dugmeta---> element se prodaje");
        }
        else if (currentElemntInActiveList.activeItem.GetElementCurrentState() == ItemModel.ElementState.ElementOwned) {

            imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(currentElemntInActiveList.activeItem.elementIdentifier.ToString()).stringValue;
            // Owned: button 0 if this is the item already in use, otherwise button 1 so it can be
            // chosen. Items in any other state leave the buttons as they were.
            if (currentElemntInActiveList.activeItem.GetUniqueElementIdentifier() == returnSelectedItemInSubCattegory(selectedSubCategory).activeItem.GetUniqueElementIdentifier()) {
                PromeniDugme(0);
                UnityEngine.Debug.LogWarning("Stanje dugmeta---> element izabran");
            }
            else {
                PromeniDugme(1);
                UnityEngine.Debug.LogWarning("Stanje dugmeta---> element owned moze da se izabere");
            }
        }

        // The new flag is cleared on first view, so the badge recount at the end of this method no
        // longer includes this item.
        if (currentElemntInActiveList.activeItem.isThisNewUnlockedElement()) {
            currentElemntInActiveList.activeItem.SetAsNewUnlockedElement(false);
            NewStuff.SetActive(true);
        }

        // An item whose unique identifier is its category followed by NoneSelected stands for an
        // empty choice, so it shows the none text instead of a name.
        if (currentElemntInActiveList.activeItem.GetUniqueElementIdentifier() == currentElemntInActiveList.activeItem.elementCategory + KitchenRoomItemsModel.EnumOfIdentifiersForKitchenRoom.NoneSelected.ToString()) {
            imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(ItemModel.selectedNoneKey).stringValue; 
        }


        ProveriDaLiDaPaliSliderBoja();
        PodesiNotifikacijeNovihStvari();
    }


    /// <summary>
    /// Recounts flagged items across all five lists from zero. Each badge is shown only when its
    /// count is positive.
    /// </summary>
    private void PodesiNotifikacijeNovihStvari()
    {
        brojNovihZidova = 0;
        brojNovihFrizidera = 0;
        brojNovihStoljnaka = 0;
        brojNovihProzora = 0;
        brojNovihKomoda = 0;

        foreach (KitchenRoomItemsModel item in KitchenRoomItemController.kitchenRoomItemController.walls.Array) {
            if (item.isThisNewUnlockedElement())
                brojNovihZidova++;
        }

        foreach (KitchenRoomItemsModel item in KitchenRoomItemController.kitchenRoomItemController.tableCloths.Array) {
            if (item.isThisNewUnlockedElement())
                brojNovihStoljnaka++;
        }

        foreach (KitchenRoomItemsModel item in KitchenRoomItemController.kitchenRoomItemController.refrigirators.Array) {
            if (item.isThisNewUnlockedElement())
                brojNovihFrizidera++;
        }

        foreach (KitchenRoomItemsModel item in KitchenRoomItemController.kitchenRoomItemController.windows.Array) {
            if (item.isThisNewUnlockedElement())
                brojNovihProzora++;
        }

        foreach (KitchenRoomItemsModel item in KitchenRoomItemController.kitchenRoomItemController.kitchenDesks.Array) {
            if (item.isThisNewUnlockedElement())
                brojNovihKomoda++;
        }

        if (brojNovihZidova > 0) {
            notifZid.SetActive(true);
            notifZid.transform.GetChild(1).GetComponent<UnityEngine.TextMesh>().text = brojNovihZidova.ToString();
        }
        else
            notifZid.SetActive(false);

        if (brojNovihStoljnaka > 0) {
            notifStoljnak.SetActive(true);
            notifStoljnak.transform.GetChild(1).GetComponent<UnityEngine.TextMesh>().text = brojNovihStoljnaka.ToString();
        }
        else
            notifStoljnak.SetActive(false);

        if (brojNovihFrizidera > 0) {
            notifFrizider.SetActive(true);
            notifFrizider.transform.GetChild(1).GetComponent<UnityEngine.TextMesh>().text = brojNovihFrizidera.ToString();
        }
        else
            notifFrizider.SetActive(false);

        if (brojNovihKomoda > 0) {
            notifKomoda.SetActive(true);
            notifKomoda.transform.GetChild(1).GetComponent<UnityEngine.TextMesh>().text = brojNovihKomoda.ToString();
        }
        else
            notifKomoda.SetActive(false);

        if (brojNovihProzora > 0) {
            notifProzor.SetActive(true);
            notifProzor.transform.GetChild(1).GetComponent<UnityEngine.TextMesh>().text = brojNovihProzora.ToString();
        }
        else
            notifProzor.SetActive(false);

        // Runs once per entry. The Slajder_i_Kliker component is disabled around the
        // Zadnja_pozicija(1f) call and enabled again afterwards.
        if (prviPutPodesavaNotif) {
            prviPutPodesavaNotif = false;
            slajder.GetComponent<Slajder_i_Kliker>().enabled = false;
            slajder.GetComponent<Slajder_i_Kliker>().Zadnja_pozicija(1f);
            slajder.GetComponent<Slajder_i_Kliker>().enabled = true;
        }


    }

    /// <summary>
    /// Asks CoinsDiamondsController about the item's price. On success the item becomes owned and
    /// is chosen at once through IzaberiDeo; otherwise the not-enough-coins dialog opens and the
    /// item's state is left as it was.
    /// </summary>
    private void OtkljucanoJeKupi()
    {
        if (CoinsDiamondsController.coinsDiamondsController.ProveriDaLiImaDovoljnoKoina(currentElemntInActiveList.activeItem.getElementPrice())) {
            currentElemntInActiveList.activeItem.SetElementState(ItemModel.ElementState.ElementOwned);
            IzaberiDeo();
        }
        else {
            ScreenFlowController.screenFlowController.UpaliNotEnoughCoinsDijalog();
        }
    }

    /// <summary>
    /// Moves the preview to the next qualifying item on the left, shows it in the room and
    /// refreshes the buttons. PromeniDesno does the same to the right.
    /// </summary>
    public void PromeniLevo()
    {
        currentElemntInActiveList = findNextActiveElementToShow(false);
        KitchenRoomItemController.kitchenRoomItemController.ActivateSomeItem(selectedSubCategory, currentElemntInActiveList);
        SetujStanjeDugmeta();
    }

    public void PromeniDesno()
    {
        currentElemntInActiveList = findNextActiveElementToShow(true);
        KitchenRoomItemController.kitchenRoomItemController.ActivateSomeItem(selectedSubCategory, currentElemntInActiveList);
        SetujStanjeDugmeta();
    }

    private void Update()
    {
        // Back key: when Komunikacija.Chartboost is set, it sends SkloniChartboost to the
        // Komunikacija object if that object exists; otherwise it returns to the previous room.
        if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape)) {
            if (Komunikacija.Chartboost == true) {


                if (UnityEngine.GameObject.Find("Komunikacija") != null) {
                    UnityEngine.GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else {
                ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
            }
        }


        // On press, the hit name is remembered. The press animation starts only for objects whose
        // names contain Duggme, and a miss gives an empty name.
        if (UnityEngine.Input.GetMouseButtonDown(0)) {
            rez = RaycastFunct(UnityEngine.Input.mousePosition);

            if (rez.Contains("Duggme")) {
                AnimacijaDugmeta(rez, 0);
            }

        }

        else if (UnityEngine.Input.GetMouseButtonUp(0)) {
            // On release, the code acts only if the press was on a button and the release hits
            // that same object.
            if (rez.Contains("Duggme")) {

                string rez1 = RaycastFunct(UnityEngine.Input.mousePosition);

                if (rez == rez1) {
                    if (rez1 == "StrelicaLevoDuggme") {
                        SoundController.soundController.PustiZvuk(74);
                        PromeniLevo();
                    }
                    else if (rez1 == "StrelicaDesnoDuggme") {
                        SoundController.soundController.PustiZvuk(74);
                        PromeniDesno();
                    }
                    else if (rez1 == "ZakljucanoDuggme") {
                        SoundController.soundController.PustiZvuk(76);
                        UnityEngine.Debug.Log("zakljucano je kupi ga skuplje");
                    }
                    else if (rez1 == "OtkljucanoDuggme") {
                        SoundController.soundController.PustiZvuk(1);
                        UnityEngine.Debug.Log("otkljucano je kupi ga");
                        OtkljucanoJeKupi();
                    }
                    else if (rez1 == "UpaljenoDuggme") {
                        SoundController.soundController.PustiZvuk(78);
                        UnityEngine.Debug.Log("otkljucano je i kupljeno podesi ovaj deo");
                        IzaberiDeo();
                    }
                    else if (rez1 == "CloseDuggme") {
                        SoundController.soundController.PustiZvuk(0);
                        ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
                    }
                    else if (rez1 == "CoinsHolderDuggme") {
                        SoundController.soundController.PustiZvuk(0);
                        ScreenFlowController.screenFlowController.UpaliShopZaCoins();
                    }

                    // Badges are recounted after every completed tap.
                    PodesiNotifikacijeNovihStvari();

                }
            }
            // The press animation ends on every release. AnimacijaDugmeta clears the button
            // remembered in pom, not the one named by rez.
            AnimacijaDugmeta(rez, 1);
        }

    }

    /// <summary>
    /// Makes the previewed item the one in use. It sets the decor-change flag on
    /// AnimationController, saves the item's key, reapplies the saved selections and refreshes the
    /// buttons, which then show button 0 because the preview now equals the saved item.
    /// </summary>
    public void IzaberiDeo()
    {
        AnimationController.RadujeSeZbogPromeneDekora = true;
        upisiUPlayerPrefsNoviIzabranElement();

        VratiNaOdabrane();
        SetujStanjeDugmeta();

    }

    /// <summary>
    /// Writes the previewed item's unique identifier under the PlayerPrefs key of the open
    /// subcategory. Save then writes the prefs to disk.
    /// </summary>
    private void upisiUPlayerPrefsNoviIzabranElement()
    {
        string uniqueKeyForActive = currentElemntInActiveList.activeItem.GetUniqueElementIdentifier();
        if (selectedSubCategory == KitchenRoomItemsModel.ElementSubCategory.wall)
            PlayerPrefs.SetString(KitchenRoomItemsModel.KITCHEN_ROOM_ACTIVE_WALL_PREFS_KEY, uniqueKeyForActive);
        else if (selectedSubCategory == KitchenRoomItemsModel.ElementSubCategory.tablecloth)
            PlayerPrefs.SetString(KitchenRoomItemsModel.KITCHEN_ROOM_ACTIVE_TABLECLOTH_PREFS_KEY, uniqueKeyForActive);
        else if (selectedSubCategory == KitchenRoomItemsModel.ElementSubCategory.refrigirator)
            PlayerPrefs.SetString(KitchenRoomItemsModel.KITCHEN_ROOM_ACTIVE_REFRIGERATOR_PREFS_KEY, uniqueKeyForActive);
        else if (selectedSubCategory == KitchenRoomItemsModel.ElementSubCategory.window)
            PlayerPrefs.SetString(KitchenRoomItemsModel.KITCHEN_ROOM_ACTIVE_WINDOW_PREFS_KEY, uniqueKeyForActive);
        else if (selectedSubCategory == KitchenRoomItemsModel.ElementSubCategory.kitchendesk)
            PlayerPrefs.SetString(KitchenRoomItemsModel.KITCHEN_ROOM_ACTIVE_KITCHEN_DESK_PREFS_KEY, uniqueKeyForActive);

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Calls SetItemsToSelected, then copies the controller's selectedItem_ fields into the local
    /// snapshots and asks Unity to unload assets that nothing references any more.
    /// </summary>
    public void VratiNaOdabrane()
    {
        KitchenRoomItemController.kitchenRoomItemController.SetItemsToSelected();
        trenutniWall = KitchenRoomItemController.selectedItem_Wall;
        trenutniTableCloth = KitchenRoomItemController.selectedItem_TableCloth;
        trenutniRefrigirator = KitchenRoomItemController.selectedItem_Refrigirator;
        trenutniWindow = KitchenRoomItemController.selectedItem_Window;
        trenutniKitchenDesk = KitchenRoomItemController.selectedItem_KitchenDesk;
        UnityEngine.Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Shows only button koji among the first four and resets each of them to scale 1. A value
    /// outside 0 to 3 hides all four.
    /// </summary>
    public void PromeniDugme(int koji)
    {
        for (int i = 0; i < 4; i++) {
            DugmiciSelect[i].transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
            if (i == koji)
                DugmiciSelect[i].SetActive(true);
            else
                DugmiciSelect[i].SetActive(false);

        }
    }

    /// <summary>
    /// Casts a ray of up to 30 units from the HUD camera through the screen point. It returns the
    /// name of the hit transform, or an empty string on a miss.
    /// </summary>
    private string RaycastFunct(UnityEngine.Vector3 tach)
    {
        UnityEngine.RaycastHit raycastHit;

        UnityEngine.Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + UnityEngine.Vector3.forward * 4.71f);

        if (UnityEngine.Physics.Raycast(ray, out raycastHit, 30f)) {
            return raycastHit.transform.name;
        }
        else
            return string.Empty;

    }

    /// <summary>
    /// When on is 0, it starts the press animation on the named object and remembers the name. Any
    /// other value clears the animation on the remembered object and ignores arg. Nothing happens
    /// if the object or its Animator is missing.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {

        if (on == 0) {
            pom = arg;
            if (UnityEngine.GameObject.Find(pom) != null) {
                if (UnityEngine.GameObject.Find(pom).GetComponent<UnityEngine.Animator>() != null) {
                    UnityEngine.GameObject.Find(pom).GetComponent<UnityEngine.Animator>().SetBool("dugmePritisnuto", true);
                }

            }
        }
        else {
            if (UnityEngine.GameObject.Find(pom) != null) {
                if (UnityEngine.GameObject.Find(pom).GetComponent<UnityEngine.Animator>() != null) {
                    UnityEngine.GameObject.Find(pom).GetComponent<UnityEngine.Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }

    /// <summary>
    /// Applies palette index indeksBoje to the previewed item.
    /// </summary>
    public void ObojiElement(int indeksBoje)
    {
        currentElemntInActiveList.activeItem.ColourElement(indeksBoje);
    }

    /// <summary>
    /// The colour slider is shown only when the previewed item is flagged ColorableObject. With no
    /// item it is hidden.
    /// </summary>
    private void ProveriDaLiDaPaliSliderBoja()
    {

        if (currentElemntInActiveList == null) {
            UgasiSliderZaBoje();
        }
        else if (currentElemntInActiveList.activeItem.ColorableObject) {
            UnityEngine.Debug.LogWarning("pali boje");
            UpaliSliderZaBoje();
        }
        else {
            UnityEngine.Debug.LogWarning("Ne pali boje");
            UgasiSliderZaBoje();
        }
    }

    private void UpaliSliderZaBoje()
    {

        // The slider is loaded with the shared palette and the item's current colour index before
        // it is shown.
        MenjanjeBoja.transform.Find("MenjanjeBojaSlider").gameObject.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(ItemModel.colourPaletteStatic, currentElemntInActiveList.activeItem.GetElementColorIndex());
        MenjanjeBoja.SetActive(true);
    }

    private void UgasiSliderZaBoje()
    {
        MenjanjeBoja.SetActive(false);
    }

    /// <summary>
    /// Category buttons 0 to 4 map to wall, tablecloth, refrigerator, window and kitchen desk.
    /// Tapping the open category steps to the next item and returns early. A different category is
    /// opened with Selektuj and the badges are then recounted, and any other index only recounts
    /// the badges.
    /// </summary>
    public void KliknutoKategorijaDugme(int indeksDugmete)
    {
        if (indeksDugmete == 0) {
            SoundController.soundController.PustiZvuk(51); 
            if (selectedSubCategory == KitchenRoomItemsModel.ElementSubCategory.wall) {
                PromeniDesno();
                return;
            }
            else
                Selektuj(KitchenRoomItemsModel.ElementSubCategory.wall);
        }
        else if (indeksDugmete == 1) {
            SoundController.soundController.PustiZvuk(51);
            if (selectedSubCategory == KitchenRoomItemsModel.ElementSubCategory.tablecloth) {
                PromeniDesno();
                return;
            }
            else
                Selektuj(KitchenRoomItemsModel.ElementSubCategory.tablecloth);
        }

        else if (indeksDugmete == 2) {
            SoundController.soundController.PustiZvuk(51);
            if (selectedSubCategory == KitchenRoomItemsModel.ElementSubCategory.refrigirator) {
                PromeniDesno();
                return;
            }
            else
                Selektuj(KitchenRoomItemsModel.ElementSubCategory.refrigirator);
        }

        else if (indeksDugmete == 3) {
            SoundController.soundController.PustiZvuk(51);
            if (selectedSubCategory == KitchenRoomItemsModel.ElementSubCategory.window) {
                PromeniDesno();
                return;
            }
            else
                Selektuj(KitchenRoomItemsModel.ElementSubCategory.window);
        }

        else if (indeksDugmete == 4) {
            SoundController.soundController.PustiZvuk(51);
            if (selectedSubCategory == KitchenRoomItemsModel.ElementSubCategory.kitchendesk) {
                PromeniDesno();
                return;
            }
            else
                Selektuj(KitchenRoomItemsModel.ElementSubCategory.kitchendesk);
        }

        PodesiNotifikacijeNovihStvari();
    }
}
