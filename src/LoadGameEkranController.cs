/*
 * Shows the saved-progress slots on the load screen and lets the player pick one to load. On
 * enable, each slot's device name, save time, level and coin count are read from PlayerPrefs keys
 * suffixed with the slot number. Touch input in Update either drags the vertical slot list within
 * fixed bounds or, for a short tap, chooses a slot. Choosing a slot stores its number and opens
 * dialog 13. A later call to the parameterless UcitajProgress sends that number to the "SaveGame"
 * object's Load method.
 */
using UnityEngine;

public class LoadGameEkranController : MonoBehaviour
{
    public static LoadGameEkranController loadGameEkranController;
    string rez2dKamera;

    public Transform sliderHolder;
    Vector3 pocetnaSlider;
    /// <summary>
    /// Left at its default of 0, so the slider's local y is clamped to the range 0 to 9.
    /// </summary>
    float granicaDole;
    float granicaGore = 9f;
    Vector3 pocetnaMis;
    float vremeKlika;

    public GameObject[] Slotovi;
    public TextMesh[] imenaUredjaja;
    public TextMesh[] level;
    public TextMesh[] brojKoina;
    public TextMesh[] vreme;

    bool blokirajSlajder;

    /// <summary>
    /// Calls PodesiSlotove for 0 through broj inclusive. Each call re-activates only the first i
    /// slots, so the last call leaves broj slots active. Each call with i &gt; 0 fills slot i's
    /// texts. Example: broj = 3 gives calls 0, 1, 2, 3; texts for slots 1 to 3 are filled and
    /// Slotovi[0..2] end active.
    /// </summary>
    void OnEnable()
    {
        int broj = PlayerPrefs.GetInt("brojSacuvanihProgresa");
        for(int i = 0; i <= broj; i++)
        {
            PodesiSlotove(i);
        }
    }

    /// <summary>
    /// brojSlotova is 1-based: slot n's labels sit at index n-1 and its PlayerPrefs keys end in n.
    /// Zero only deactivates every slot and sets blokirajSlajder.
    /// </summary>
    public void PodesiSlotove(int brojSlotova)
    {
        //resetujemo ih da se ne bi ostavili uradjeni iz proslog puta
        for (int i = 0; i < Slotovi.Length; i++)
        {
             // Slots at indices below brojSlotova are shown and the rest hidden. The loop runs
             // over the whole array, so stale slots from an earlier visit are turned off.
             if(i < brojSlotova)
                Slotovi[i].SetActive(true);
             else
                 Slotovi[i].SetActive(false);
        }

        //namestamo da se zna da se ne moze slajdat preko 5 vec registrovanih uredjaja
        if (brojSlotova <= 5)
            blokirajSlajder = true;
        else
           blokirajSlajder = false;

        //namestamo sve vrednosti na slotovima
        if (brojSlotova > 0)
        {
            // Four keys per slot, e.g. for slot 2: "imeUredjaja2", "VremeCuvanja2",
            // "TrenutniLevelZaLoadSave2", "brojKoinaZaLoadSave2". A missing key gives an empty
            // string, so the label is blanked. A slot count of 5 or fewer sets blokirajSlajder,
            // which stops dragging in Update.
            PodesiImenaUredjaja("ime", brojSlotova, PlayerPrefs.GetString("imeUredjaja" + brojSlotova.ToString()));
            PodesiImenaUredjaja("vreme", brojSlotova, PlayerPrefs.GetString("VremeCuvanja" + brojSlotova.ToString()));
            PodesiImenaUredjaja("leveli", brojSlotova, PlayerPrefs.GetString("TrenutniLevelZaLoadSave" + brojSlotova.ToString()));
            PodesiImenaUredjaja("koini", brojSlotova, PlayerPrefs.GetString("brojKoinaZaLoadSave" + brojSlotova.ToString()));
        }
    }

    /// <summary>
    /// Maps the kind string to one of four label arrays. Any other kind string changes nothing.
    /// redBroj must be at least 1 and no larger than the array lengths.
    /// </summary>
    public void PodesiImenaUredjaja(string staPodesavam, int redBroj, string vrednost)
    {
        Debug.Log(staPodesavam + " " + redBroj + " " + vrednost);
        if (staPodesavam == "ime")
            imenaUredjaja[redBroj - 1].text = vrednost;
        else if(staPodesavam == "leveli")
            level[redBroj - 1].text = vrednost;
        else if(staPodesavam == "koini")
            brojKoina[redBroj - 1].text = vrednost;
        else if (staPodesavam == "vreme")
            vreme[redBroj - 1].text = vrednost;
    }



    string pom = string.Empty;
    /// <summary>
    /// On press it records the hit name, the slider's start position, the pointer's world position
    /// and the press time. Those values are the reference for the drag and tap checks that follow.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            //raycast da bi se izmerila pocetna pozicija dodira
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            pocetnaSlider = sliderHolder.localPosition;
            pocetnaMis = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(Input.mousePosition);
            vremeKlika = Time.time;

            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButton(0) && !blokirajSlajder)
        {
            //razlika izmedju pocetne pozicije misa i misa posle svakog Update-a
            float razlikaIz = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y;

            // The new y is the slider's start y plus the pointer's vertical world-space travel
            // since the press. Example: start y 2 and pointer moved up 8.5 gives 10.5, clamped to
            // 9.
            float tackaLeft = Mathf.Clamp(pocetnaSlider.y + razlikaIz, granicaDole, granicaGore);
            sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, tackaLeft, sliderHolder.localPosition.z);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            //raycast da bi se izmerila krajnja pozicija dodira
            string rez = RaycastFunct2DCamera(Input.mousePosition);

            // A tap needs the same object under press and release and under 0.15 s of hold time. A
            // slower release is treated as a drag and selects nothing.
            if (rez2dKamera == rez && Time.time - vremeKlika < 0.15f)
                KlikNa2DObjekat(rez);

            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    /// <summary>
    /// "xAboutDugme" opens settings. "Dugme1" to "Dugme10" each pass their number to
    /// UcitajProgress(int). Any other name is ignored.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "xAboutDugme")
        {
            SoundController.soundController.PustiZvuk(0);
            ScreenFlowController.screenFlowController.UpaliSettings();
        }
        else if (imeObjekta == "Dugme1")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(1);
        }
        else if (imeObjekta == "Dugme2")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(2);
        }
        else if (imeObjekta == "Dugme3")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(3);
        }
        else if (imeObjekta == "Dugme4")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(4);
        }
        else if (imeObjekta == "Dugme5")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(5);
        }
        else if (imeObjekta == "Dugme6")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(6);
        }
        else if (imeObjekta == "Dugme7")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(7);
        }
        else if (imeObjekta == "Dugme8")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(8);
        }
        else if (imeObjekta == "Dugme9")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(9);
        }
        else if (imeObjekta == "Dugme10")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(10);
        }
    }

    int pommmm;
    /// <summary>
    /// Only stores the slot and shows dialog 13; nothing is loaded here. pommmm keeps the value
    /// until the next selection.
    /// </summary>
    void UcitajProgress(int arg)
    {
        pommmm = arg;
        Dialogs2DController.dialogs2DController.PrikaziDijalog(13);
      
     
    }

    /// <summary>
    /// Sends the stored slot number to the "SaveGame" object, if one exists. If no slot was chosen
    /// since this component was created, pommmm is still 0.
    /// </summary>
    public void UcitajProgress() 
    {
        if (GameObject.Find("SaveGame") != null)
            GameObject.Find("SaveGame").SendMessage("Load", pommmm);
    }

    /// <summary>
    /// The name is remembered on press so that release resets the same button, even if the pointer
    /// ended over another object.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {

        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }

    }

    /// <summary>
    /// Returns the name of the first object hit within 30 units from the HUD camera, or
    /// string.Empty if none. Callers compare these names to pair press with release.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        //pomocna promenljiva potrebna za raycast
        RaycastHit pogodak;

        //raycast sa prosledjene pozicije dodira
        Ray zrak = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        // tada proveravamo da li je ispaljen zrak pogodio neki objekat
        if (Physics.Raycast(zrak, out pogodak, 30f))
        {
            //ako je dohvatimo objekat koji je poptegnut
            return pogodak.transform.name;
        }
        return string.Empty;
    }
}
