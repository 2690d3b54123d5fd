/*
 * Lets the player drag items onto the location points under holderLokacijaNaJelku and boxes onto
 * the slot points under holderiLokacijaKutije, snapping each drag to the nearest point and saving
 * the result. StartDraging decides from a category and order number what is held. Update then
 * moves the held preview under the mouse each frame, finds the nearest point by distance, and
 * previews the item there through SetujStanje or PostaviKutiju. On mouse release it commits the
 * item to podesavanjaJelka2 or ukljuceneKutije. Start restores that state from PlayerPrefs and
 * PlayerPrefsX and redraws it, OnDisable writes it back, and the click controllers clear slots
 * through SkloniObjekatSaJelke and SkloniKutiju.
 */
using UnityEngine;
using UnityEngine.UI;

public class DragControllJelka : MonoBehaviour {
    /// <summary>
    /// Indexed directly by the order number for category 0, so it needs an entry for every order
    /// number that category can send.
    /// </summary>
    public Color[] bojeUkrasi; // rasuta je ukljucena boja za svaki tip kugle
    /// <summary>
    /// Indexed by order number minus 20 for category 1 order numbers above 19; for example, order
    /// number 23 uses entry 3.
    /// </summary>
    public Color[] bojeDodaci;
    public Color[] bojeKutije;
    // on jelci se nalaze neke lokacije koje se nalaze na ovom holderu kao child objekti, i svaka lokacija dzigleca ce imati
    // svoje pozicije za ukljucena i iskljucena stanja
    public Transform holderLokacijaNaJelku;
    // holderi za prikaz lokacija za svaki tip kutije
    public Transform[] holderiLokacijaKutije;
    
    public Transform holderLokacijaCarape;
    public Transform holderLokacijaSanke;
    public Transform holderLokacijaIrvas;
    public Transform holderLokacijaDeda;
    /// <summary>
    /// One distance per child of holderLokacijaNaJelku, refilled every frame while an item is held.
    /// </summary>
    private float[] rastojanjaNaJelci;
    /// <summary>
    /// Sized from the first box holder but filled from the active type's holder, so each holder is
    /// expected to have as many children as the first.
    /// </summary>
    private float[] rastojanjaZaKutije;
    private float[] rastojanjaZaCarape;
    private float[] rastojanjaZaIrvasa;
    private float[] rastojanjaZaDedu;
    private int[] ukljuceniDeloviCarape;
    private int[] ukljuceniDeloviIrvas;
    private int[] ukljuceniDeloviDeda;

    private bool drziUkraseZaJelku;
    private bool drziKutije;
    /// <summary>
    /// Preview carried under the mouse while an item is held; its JednaPozicijaJelka shows the held
    /// item, and on release it is parked at (-100, 100, 0).
    /// </summary>
    public GameObject objekatZaJelku;
    public Transform lokatorZaJelku;
    public GameObject objekatZaKutije;
    /// <summary>
    /// Repositioned each frame during a box drag, further out along the line from the camera
    /// through the box preview; box distances are measured from it.
    /// </summary>
    public Transform lokatorZakutije;
    public Camera MainCamera;
    /// <summary>
    /// Selects which holder in holderiLokacijaKutije and which row of ukljuceneKutije PostaviKutiju
    /// works on; PodesiPrethodneStvari and SkloniKutiju also overwrite it.
    /// </summary>
    private int aktivanTipKutije;
    /// <summary>
    /// Eight box types with five slots each; true means a box is saved in that slot.
    /// </summary>
    private bool[][] ukljuceneKutije;
    // cuva tip pakica za svaki tip kutije
    private int[] kojiTipKutijeJeUkljucen;
    public GameObject zvezdaObjekat;

    /// <summary>
    /// Saved content of one location point; an empty point holds false, -1, -1.
    /// </summary>
    public struct podesavanja
    {
        // da li je objekat ukljucan na jelku
        public bool ukljucen;
        // koji tip je izabrao
        public int aktivnaKategorija;
        // koji red je izabrao
        public int aktivniRedniBroj;
    }

    private int brojLokacijaNaJelci;
    /// <summary>
    /// The initial 30 entries are replaced in Start by one entry per location child.
    /// </summary>
    private podesavanja[] podesavanjaJelka2 = new podesavanja[30];
    /// <summary>
    /// Shared by both drag modes. -1 means nothing is previewed yet, so the first frame of every
    /// drag always triggers a preview; it is reset to -1 after each drop.
    /// </summary>
    private int prethodniIndexnajblizi = -1;
    /// <summary>
    /// Set by StartDraging and read by SetujStanje, PostaviKutiju and the drop in Update.
    /// </summary>
    private int trenutnaKategorija = -1;
    private int trenutniRedniBroj = -1;   


    private void OnEnable()
    {
        
    }

    /// <summary>
    /// Flattens the box grid to 40 bools using index type*5+slot; for example, type 2 slot 3 goes
    /// to index 13, the layout Start reads back. Location state is split into three parallel arrays
    /// under separate keys.
    /// </summary>
    private void OnDisable()
    {
        // cuvanje stanja ukljucenih kutija
        // na svakom jelkajci je moguće dodati 40 kutija, ukupno 8x5 kutija, gde 8 tipova, od kojih svaki ima 5 lokacija
        bool[] a = new bool[40];
        for (int b = 0; b < 8; b++)
        {
            for (int c = 0; c < 5; c++)
            {
                a[b * 5 + c] = this.ukljuceneKutije[b][c];
            }
        }
        PlayerPrefsX.SetBoolArray("ukljuceneKutijeNiz", a);
        // za svaki tip koji je dodat se cuva redni broj u ovom nizu, tako da moze biti 40 ovih integera
        PlayerPrefsX.SetIntArray("kojiTipKutijeJeUkljucen", this.kojiTipKutijeJeUkljucen);
        // cuva se niz o ukljucenim ukrasima
        bool[] c2 = new bool[this.brojLokacijaNaJelci];
        int[] ukaljuceneUkrasiKategorija = new int[this.brojLokacijaNaJelci];
        int[] ukljuceneUkrasiRedniBroj = new int[this.brojLokacijaNaJelci];
        for (int d = 0; d < this.brojLokacijaNaJelci; d++)
        {
            c2[d] = this.podesavanjaJelka2[d].ukljucen;
            ukaljuceneUkrasiKategorija[d] = this.podesavanjaJelka2[d].aktivnaKategorija;
            ukljuceneUkrasiRedniBroj[d] = this.podesavanjaJelka2[d].aktivniRedniBroj;
        }
        PlayerPrefsX.SetBoolArray("stanjeNaJelci", c2);
        PlayerPrefsX.SetIntArray("stanjeNaJelciKat", ukaljuceneUkrasiKategorija);
        PlayerPrefsX.SetIntArray("stanjeNaJelciRedni", ukljuceneUkrasiRedniBroj);
    }

    /// <summary>
    /// Allocates the distance and state arrays from the holders' child counts, loads the saved box
    /// grid and location state, then redraws everything.
    /// </summary>
    void Start () {
        this.rastojanjaNaJelci = new float[this.holderLokacijaNaJelku.childCount];
        this.rastojanjaZaKutije = new float[this.holderiLokacijaKutije[0].childCount];
        this.podesavanjaJelka2 = new podesavanja[this.holderLokacijaNaJelku.childCount];
        Debug.Log("length : " + this.podesavanjaJelka2.Length.ToString());
        Debug.Log("length : " + this.holderLokacijaNaJelku.childCount.ToString());

        // budu bile max 40 kutija na jelki
        this.ukljuceneKutije = new bool[8][];
        for (int i = 0; i < 8; i++)
        {
            this.ukljuceneKutije[i] = new bool[5];
        }
        // Sized 8*5 = 40 to match the flat type*5+slot layout.
        this.kojiTipKutijeJeUkljucen = new int[this.ukljuceneKutije.Length * this.ukljuceneKutije[0].Length];

        // cita se niz u koje je sacuvano koje kutije su na jelcu
        bool[] button1 = PlayerPrefsX.GetBoolArray("ukljuceneKutijeNiz", false, 40);
        for (int j = 0; j < 8; j++)
        {
            for (int k = 0; k < 5; k++)
            {
                this.ukljuceneKutije[j][k] = button1[j * 5 + k];
            }
        }

        // cita se redni broj za svaki tip
        this.kojiTipKutijeJeUkljucen = PlayerPrefsX.GetIntArray("kojiTipKutijeJeUkljucen", -1, 40);

        // Three parallel arrays, each with one entry per location child, copied field by field
        // into podesavanjaJelka2.
        bool[] button2 = PlayerPrefsX.GetBoolArray("stanjeNaJelci", false, this.holderLokacijaNaJelku.childCount);
        int[] button3 = PlayerPrefsX.GetIntArray("stanjeNaJelciKat", -1, this.holderLokacijaNaJelku.childCount);
        int[] button4 = PlayerPrefsX.GetIntArray("stanjeNaJelciRedni", -1, this.holderLokacijaNaJelku.childCount);
        for (int l = 0; l < this.holderLokacijaNaJelku.childCount; l++)
        {
            this.podesavanjaJelka2[l].ukljucen = button2[l];
            this.podesavanjaJelka2[l].aktivnaKategorija = button3[l];
            this.podesavanjaJelka2[l].aktivniRedniBroj = button4[l];
        }

        // Set only after loading; OnDisable uses it as the save length.
        this.brojLokacijaNaJelci = this.holderLokacijaNaJelku.childCount;
        this.PodesiPrethodneStvari();
    }

    /// <summary>
    /// Redraws the saved state after loading. Only the presence of the key turns zvezdaObjekat on;
    /// its stored value is not read.
    /// </summary>
    private void PodesiPrethodneStvari()
    {
        // podesavanje zvezde
        if (PlayerPrefs.HasKey("zvezdaObjekatPostavljen"))
        {
            zvezdaObjekat.SetActive(true);
        }
        // -1 matches no location, so every location shows its saved content or is cleared.
        this.SetujStanje(-1);
        // PostaviKutiju only handles aktivanTipKutije, so this loops over all 8 types and sets it
        // each time; -1 previews no slot. The loop leaves aktivanTipKutije at 7.
        for (int j = 0; j < 8; j++)
        {
            this.aktivanTipKutije = j;
            this.PostaviKutiju(-1);
        }
    }

    /// <summary>
    /// Routes by category. Category 0 with any number, or category 1 above 0, starts a drag onto
    /// the location points. Category 1 number 0 turns zvezdaObjekat on at once with no drag.
    /// Category 2 starts a box drag. Anything else does nothing.
    /// </summary>
    public void StartDraging(int kategorija, int redBroj)
    {
        this.trenutnaKategorija = kategorija;
        this.trenutniRedniBroj = redBroj;
        if (kategorija == 0 || (kategorija == 1 && redBroj > 0))
        {
            if (kategorija == 0)
            {
                Debug.Log("boja kugle: " + bojeUkrasi[ redBroj]);
                objekatZaJelku.GetComponent<JednaPozicijaJelka>().PodesiElementNaJelku(trenutnaKategorija, trenutniRedniBroj, bojeUkrasi[redBroj]);
            } else
            {
                // Order numbers of 20 and above take their colour from bojeDodaci[n-20]; for
                // example, 21 uses entry 1. Lower numbers are white.
                if (redBroj > 19)
                {
                    objekatZaJelku.GetComponent<JednaPozicijaJelka>().PodesiElementNaJelku(trenutnaKategorija, trenutniRedniBroj, bojeDodaci[redBroj - 20]);
                } else
                {
                    objekatZaJelku.GetComponent<JednaPozicijaJelka>().PodesiElementNaJelku(trenutnaKategorija, trenutniRedniBroj, Color.white);
                }
            }
            
            this.drziUkraseZaJelku = true;
        }
        else
        {
            if (kategorija == 1 && redBroj == 0)
            {
                zvezdaObjekat.SetActive(true);
                PlayerPrefs.SetString("zvezdaObjekatPostavljen", "aaa");
            }
            else
            {
                // Maps the order number to a box type: 5, 6 and 7 map to themselves; 0 and 10–13
                // map to 0; 1 and 14–17 map to 1; 2 and 18 up map to 2; 3 and 8 map to 3; 4, 9 and
                // negatives fall through to 4. For example, 15 gives type 1.
                if (kategorija == 2)
                {
                    if (redBroj == 5)
                    {
                        aktivanTipKutije = 5;
                    } else
                    {
                        if (redBroj == 6)
                        {
                            aktivanTipKutije = 6;
                        } else
                        {
                            if (redBroj == 7)
                            {
                                aktivanTipKutije = 7;
                            } else
                            {
                                if (redBroj == 0 || (redBroj > 9 && redBroj < 14))
                                {
                                    aktivanTipKutije = 0;
                                } else
                                {
                                    if (redBroj == 1 || (redBroj > 13 && redBroj < 18))
                                    {
                                        aktivanTipKutije = 1;
                                    }
                                    else
                                    {
                                        if (redBroj == 2 || redBroj > 17)
                                        {
                                            aktivanTipKutije = 2;
                                        }
                                        else
                                        {
                                            if (redBroj == 3 || redBroj == 8)
                                            {
                                                aktivanTipKutije = 3;
                                            } else
                                            {
                                                aktivanTipKutije = 4;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    Debug.Log("aktivanTipKutije " + aktivanTipKutije);
                    // The preview child is picked by the raw order number, not by the type.
                    this.PodesiKutijuZaDrag(redBroj);
                    this.drziKutije = true;
                }
            }
        }
    }

    /// <summary>
    /// Hides every child of objekatZaKutije and shows the one at the order number, so the preview
    /// needs one child per order number.
    /// </summary>
    private void PodesiKutijuZaDrag(int kutija)
    {
        for (int i = 0; i < this.objekatZaKutije.transform.childCount; i++)
        {
            this.objekatZaKutije.transform.GetChild(i).gameObject.SetActive(false);
        }
        this.objekatZaKutije.transform.GetChild(kutija).gameObject.SetActive(true);
    }

    /// <summary>
    /// Linear scan for the smallest distance. Because the comparison is strict, ties keep the lower
    /// index: {3, 1, 1} gives 1. The array must not be empty.
    /// </summary>
    private int VratiIndexNajmanjeDuzineRastojanjaJelka()
    {
        int result = 0;
        float b = this.rastojanjaNaJelci[0];
        for (int i = 1; i < this.rastojanjaNaJelci.Length; i++)
        {
            if (this.rastojanjaNaJelci[i] < b)
            {
                b = this.rastojanjaNaJelci[i];
                result = i;
            }
        }
        return result;
    }

    /// <summary>
    /// Same scan over the box distances; it covers the whole array whatever the active holder's
    /// child count.
    /// </summary>
    private int VratiIndexNajmanjeDuzineRastojanjaKutija()
    {
        int result = 0;
        float b = this.rastojanjaZaKutije[0];
        for (int i = 1; i < this.rastojanjaZaKutije.Length; i++)
        {
            if (this.rastojanjaZaKutije[i] < b)
            {
                b = this.rastojanjaZaKutije[i];
                result = i;
            }
        }
        return result;
    }

    /// <summary>
    /// Handles at most one drag mode per frame, with the location drag taking precedence; the mouse
    /// release check runs every frame.
    /// </summary>
    void Update()
    {
        if (drziUkraseZaJelku)
        {
            // In ScreenToWorldPoint, z is the distance from the camera, so the preview stays at a
            // fixed depth under the cursor.
            Vector3 tackaLok = this.MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2.443772f));
            this.objekatZaJelku.transform.position = tackaLok;
            for (int i = 0; i < this.holderLokacijaNaJelku.childCount; i++)
            {
                Debug.DrawLine(this.lokatorZaJelku.transform.position, holderLokacijaNaJelku.GetChild(i).position);
                this.rastojanjaNaJelci[i] = Vector3.Distance(this.lokatorZaJelku.transform.position, holderLokacijaNaJelku.GetChild(i).position);
            }
            int num = this.VratiIndexNajmanjeDuzineRastojanjaJelka();
            // Redraws only when the nearest point changes, not on every frame.
            if (this.prethodniIndexnajblizi != num)
            {
                this.prethodniIndexnajblizi = num;
                this.SetujStanje(num);
            }
        } else
        {
            if (drziKutije)
            {
                // lokator da bi bio na vecoj udaljenosti od kamere
                
                    Vector3 vSmer = objekatZaKutije.transform.position - MainCamera.transform.position;
                    float num1 = 2.3f;
                    Vector3 vektorZaPomniraniVektor = MainCamera.transform.position + vSmer * num1;
                    lokatorZakutije.transform.position = vektorZaPomniraniVektor;

                    // The box preview is held nearer the camera than the location preview.
                    Vector3 tackaLok = this.MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1.443772f));
                    this.objekatZaKutije.transform.position = tackaLok;
                for (int j = 0; j < this.holderiLokacijaKutije[this.aktivanTipKutije].childCount; j++)
                {
                    Debug.DrawLine(this.lokatorZakutije.transform.position, this.holderiLokacijaKutije[this.aktivanTipKutije].GetChild(j).position);
                    this.rastojanjaZaKutije[j] = Vector3.Distance(this.lokatorZakutije.transform.position, this.holderiLokacijaKutije[this.aktivanTipKutije].GetChild(j).position);
                }
                int num2 = this.VratiIndexNajmanjeDuzineRastojanjaKutija();
                if (this.prethodniIndexnajblizi != num2)
                {
                    this.prethodniIndexnajblizi = num2;
                    this.PostaviKutiju(num2);
                    }
                }
        }
        // Release commits whatever was last previewed. A location stores the category and order
        // number. A box marks its slot and stores the order number at type*5+slot; for example,
        // type 1 slot 2 goes to index 7. Both then reset the nearest index so the next drag
        // previews on its first frame.
        if (Input.GetMouseButtonUp(0))
        {
            if (drziUkraseZaJelku)
            {
                this.objekatZaJelku.transform.position = new Vector3(-100f, 100f, 0f);
                this.drziUkraseZaJelku = false;

                this.podesavanjaJelka2[this.prethodniIndexnajblizi].ukljucen = true;
                this.podesavanjaJelka2[this.prethodniIndexnajblizi].aktivnaKategorija = this.trenutnaKategorija;
                this.podesavanjaJelka2[this.prethodniIndexnajblizi].aktivniRedniBroj = this.trenutniRedniBroj;
                this.prethodniIndexnajblizi = -1;
                SoundController.soundController.PustiZvuk(3);
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(84, 1, 84);
            } else
            {
                if (drziKutije)
                {
                    objekatZaKutije.transform.position = new Vector3(-100f, 100f, 0f);
                    drziKutije = false;

                    ukljuceneKutije[this.aktivanTipKutije][prethodniIndexnajblizi] = true;

                    kojiTipKutijeJeUkljucen[aktivanTipKutije * 5 + prethodniIndexnajblizi] = trenutniRedniBroj;
                    prethodniIndexnajblizi = -1;
                    SoundController.soundController.PustiZvuk(3);
                    MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(84, 1, 84);
                }
            }
        }
    }

    // pali odredjenu kutiju na svakom holder lokacije za taj tip kutije
    private void PostaviKutiju(int kojaKutija)
    {
        // The slot equal to kojaKutija shows the current drag's order number, other saved slots
        // show their stored order number, and the rest are hidden. Children 0–21 of a slot are
        // hidden before one is enabled, so each slot needs at least 22 children and the order
        // number must be a valid child index.
        for (int i = 0; i < this.holderiLokacijaKutije[aktivanTipKutije].childCount; i++)
        {
            if (i == kojaKutija)
            {
                for (int j = 0; j < 22; j++) {
                    this.holderiLokacijaKutije[aktivanTipKutije].GetChild(i).GetChild(j).gameObject.SetActive(false);
                }
                this.holderiLokacijaKutije[aktivanTipKutije].GetChild(i).GetChild(this.trenutniRedniBroj).gameObject.SetActive(true);
                this.holderiLokacijaKutije[aktivanTipKutije].GetChild(i).gameObject.SetActive(true);
            } else
            {
                if (ukljuceneKutije[aktivanTipKutije][i])
                {
                    for (int j = 0; j < 22; j++)
                    {
                        this.holderiLokacijaKutije[aktivanTipKutije].GetChild(i).GetChild(j).gameObject.SetActive(false);
                    }
                    this.holderiLokacijaKutije[aktivanTipKutije].GetChild(i).GetChild(this.kojiTipKutijeJeUkljucen[aktivanTipKutije*5+i]).gameObject.SetActive(true);
                    this.holderiLokacijaKutije[aktivanTipKutije].GetChild(i).gameObject.SetActive(true);
                } else
                {
                    this.holderiLokacijaKutije[aktivanTipKutije].GetChild(i).gameObject.SetActive(false);
                }
            }
        }
    }


    /// <summary>
    /// Same pattern for the location points, through the JednaPozicijaJelka on each point's first
    /// child. Category 0 is tinted from bojeUkrasi[n], otherwise numbers above 19 use
    /// bojeDodaci[n-20] and the rest use white. Unset points are cleared with (-1, -1).
    /// </summary>
    private void SetujStanje(int najblizi)
    {
        for (int k = 0; k < this.holderLokacijaNaJelku.childCount; k++)
        {
            if (k == najblizi)
            {
                if (trenutnaKategorija == 0)
                {
                    holderLokacijaNaJelku.GetChild(k).GetChild(0).GetComponent<JednaPozicijaJelka>().PodesiElementNaJelku(trenutnaKategorija, trenutniRedniBroj, bojeUkrasi[trenutniRedniBroj]);
                } else
                {
                    if (trenutniRedniBroj > 19)
                    {
                        holderLokacijaNaJelku.GetChild(k).GetChild(0).GetComponent<JednaPozicijaJelka>().PodesiElementNaJelku(trenutnaKategorija, trenutniRedniBroj, bojeDodaci[trenutniRedniBroj - 20]);
                    }
                    else
                    {
                        holderLokacijaNaJelku.GetChild(k).GetChild(0).GetComponent<JednaPozicijaJelka>().PodesiElementNaJelku(trenutnaKategorija, trenutniRedniBroj, Color.white);
                    }
                }
            } else
            {
                if (this.podesavanjaJelka2[k].ukljucen)
                {
                    if (podesavanjaJelka2[k].aktivnaKategorija == 0)
                    {
                        holderLokacijaNaJelku.GetChild(k).GetChild(0).GetComponent<JednaPozicijaJelka>().PodesiElementNaJelku(podesavanjaJelka2[k].aktivnaKategorija, podesavanjaJelka2[k].aktivniRedniBroj, bojeUkrasi[podesavanjaJelka2[k].aktivniRedniBroj]);
                    } else
                    {
                        if (podesavanjaJelka2[k].aktivniRedniBroj > 19)
                        {
                            holderLokacijaNaJelku.GetChild(k).GetChild(0).GetComponent<JednaPozicijaJelka>().PodesiElementNaJelku(podesavanjaJelka2[k].aktivnaKategorija, podesavanjaJelka2[k].aktivniRedniBroj, bojeDodaci[podesavanjaJelka2[k].aktivniRedniBroj - 20]);
                        }
                        else
                        {
                            holderLokacijaNaJelku.GetChild(k).GetChild(0).GetComponent<JednaPozicijaJelka>().PodesiElementNaJelku(podesavanjaJelka2[k].aktivnaKategorija, podesavanjaJelka2[k].aktivniRedniBroj, Color.white);
                        }
                    }
                }
                else
                {
                    holderLokacijaNaJelku.GetChild(k).GetChild(0).GetComponent<JednaPozicijaJelka>().PodesiElementNaJelku(-1, -1, Color.white);
                }
            }
        }
    }
    /// <summary>
    /// Deleting the key keeps the next Start from turning zvezdaObjekat back on.
    /// </summary>
    public void SkloniZvezdu()
    {
        zvezdaObjekat.SetActive(false);
        PlayerPrefs.DeleteKey("zvezdaObjekatPostavljen");
    }

    /// <summary>
    /// Any name other than "Zvezde" is parsed from its ninth character onward as a 1-based number;
    /// a suffix of 5 clears index 4. Everything is then redrawn with no preview.
    /// </summary>
    public void SkloniObjekatSaJelke(string imeLokacije)
    {
        if (imeLokacije == "Zvezde")
        {
            SkloniZvezdu();
        } else
        {
            int num = int.Parse(imeLokacije.Substring(8)) - 1;
            this.podesavanjaJelka2[num].ukljucen = false;
            this.podesavanjaJelka2[num].aktivnaKategorija = -1;
            this.podesavanjaJelka2[num].aktivniRedniBroj = -1;
            this.SetujStanje(-1);
        }
    }

    /// <summary>
    /// The type is parsed after the first 3 characters as a 1-based number, so a suffix of 2 gives
    /// type 1. The slot is parsed after 14 characters as a 0-based number. The
    /// kojiTipKutijeJeUkljucen entry is left as it is, and aktivanTipKutije keeps the new type.
    /// </summary>
    public void SkloniKutiju(string imeKutije, string imeTipa)
    {
        int num = int.Parse(imeTipa.Substring(3)) - 1;
        int num2 = int.Parse(imeKutije.Substring(14));    //KolonaKutije
        this.ukljuceneKutije[num][num2] = false;
        this.aktivanTipKutije = num;
        this.PostaviKutiju(-1);
    }
}
