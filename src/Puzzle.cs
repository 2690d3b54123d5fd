/*
 * Builds and runs one jigsaw round from a texture named in PlayerPrefs. Start reads the mode and
 * column count, fills the side-code table, loads the image and derives the row count, then
 * RasporediElemente creates every piece with edges that interlock with its neighbours and records
 * each piece's solved position. After that, PromesajKomadiceGoreDole scatters the pieces. Each
 * frame Update steps the help and scatter animations and starts the win coroutine once no unsolved
 * positions remain. A press records the piece under the pointer, and a release caches its solved
 * and current positions for ProveriPozicijuKomada to compare and snap. AllPuzzlePieces is static
 * and keyed by the piece ordinal row*brojKomX+col, and all shuffling and help code indexes it by
 * that key.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Glavna klasa za razmestanje komadica u puzzli i ostale funkcionalnosti u vezi sa puzzlom
/// </summary>
public class Puzzle : MonoBehaviour
{
    public bool bPomocSlika = true;

    /// <summary>
    /// Prefab cloned once per piece; the code relies on it carrying CombineSides, a Renderer and a
    /// BoxCollider.
    /// </summary>
    public GameObject komadic;
    public AudioSource winSound;

    /// <summary>
    /// Scratch side shapes for the piece being built in RasporediElemente, overwritten for every
    /// piece.
    /// </summary>
    PuzzleData.Strana StrGore;
    PuzzleData.Strana StrDole;
    PuzzleData.Strana StrLevo;
    PuzzleData.Strana StrDesno;

    /// <summary>
    /// Static, so it outlives a scene reload; Init clears it before each build, because the Add
    /// calls in RasporediElemente throw on a key that already exists.
    /// </summary>
    public static Dictionary<int, PuzzleData.PuzzlePieceData> AllPuzzlePieces = new Dictionary<int, PuzzleData.PuzzlePieceData>();

    /// <summary>
    /// Column count, overwritten in Init from Podesavanja according to puzzleMode; brojKomY is
    /// derived from it and the image aspect in Start.
    /// </summary>
    public static int brojKomX = 4;
    public static int brojKomY = 0;
    public static int ukupanBrKom = 0;

    /// <summary>
    /// Grid spacing multiplier used when placing pieces at their solved positions; it is also
    /// stored in each piece's data.
    /// </summary>
    public int razmak = 2;

    /// <summary>
    /// In PromesajKomadice the i-th shuffled piece gets z = pocetnaVisinaKomadica -
    /// i*KorakPomeranja, for example -1.1 - 3*0.05 = -1.25 for i=3, so every piece sits at its own
    /// depth.
    /// </summary>
    public static float maxVisinaKomadica = -1.2f;
    public static float minVisinaKomadica = -0.9f;
    public static float pocetnaVisinaKomadica = -1.1f;
    public static float KorakPomeranja = 0.05f;
    public static bool madeMove = false;

    /// <summary>
    /// Static win counters for the session; the second to fifth win in each mode reports a mission
    /// to MisijeGlavnaKontrola.
    /// </summary>
    public static int brojPobeda = 0;
    public static int brojPobedaHard = 0;

    /// <summary>
    /// While true, Update runs PomocAnim each frame; PrikaziPomoc sets it and PomocAnim clears it
    /// when finished.
    /// </summary>
    public bool bPomoc = false;
    /// <summary>
    /// Scales and positions captured by PrikaziPomoc so that PomocAnim can animate from them and
    /// restore them.
    /// </summary>
    private Vector3 skalePiece, skalePiece2;
    private Vector3 posPiece, posPiece2;
    private GameObject rbPom1, rbPom2;

    /// <summary>
    /// Maps a four-letter side code (top, right, bottom, left) to a cell in an 8×8 shape atlas.
    /// </summary>
    private Dictionary<string, Vector2> mapaKomadica;

    /// <summary>
    /// Uniform piece scale computed in RasporediElemente from the board size and column count.
    /// </summary>
    float scaleX, scaleY;
    /// <summary>
    /// Objekat nad kojim je rasoređen i sečen puzzle
    /// </summary>
    public GameObject slika_pozadina;
    public GameObject pozadina2;

    public static Texture IMG;
    RaycastHit hitInfo;

    /// <summary>
    /// Name of the object hit on mouse press; a single space means nothing relevant was hit.
    /// </summary>
    public string clickedOn = "";
    private Transform rod;
    public float prva_raz;
    public float zadnja_raz;
    public float granica_levo;
    public float granica_desno;

    public float Sx, Sy;
    Camera cam;
    float CamHeight, CamWidth;

    /// <summary>
    /// Names of the corner pieces; saStrane gets every border piece, corners included.
    /// </summary>
    public List<string> ivica = new List<string>();
    public List<string> saStrane = new List<string>();

    public float opsegVazenja = 0f;

    public Vector3 mousePocPos;

    /// <summary>
    /// Gates the win check in Update; set after layout and cleared first thing in AnimcijaKraj so
    /// that the coroutine starts only once.
    /// </summary>
    public bool PosAreSet = false;

    public GameObject ekranZaKraj;

    string nazSl = " ";

    /// <summary>
    /// Captured on mouse release and consumed by ProveriPozicijuKomada: the piece name, its solved
    /// position and its current position, both with z flattened to 0.
    /// </summary>
    private string imeDela;
    private Vector3 value;
    private Vector3 pom1;

    /// <summary>
    /// Piece name → solved world position for each piece not yet placed; snapped pieces are
    /// removed, and an empty dictionary means the puzzle is solved.
    /// </summary>
    public Dictionary<string, Vector3> dictionary = new Dictionary<string, Vector3>();

    private float tPomoc = 0f;

    /// <summary>
    /// Scatter animation flag, and the elapsed time used as the Lerp factor.
    /// </summary>
    bool bAnimRazmestanje = false;
    float fVreme = 0f;

    public GameObject nagradaAnim;
    public TextMesh nagradaTxt1, nagradaTxt2;
    public AudioSource vatrometZvuk;

    int cornerCounter, sideCounter;

    bool straniceActive;
    bool iviceActive;



    /// <summary>
    /// The order here matters. Init creates mapaKomadica before PopuniMapuKomadica fills it, IMG
    /// must be loaded before the row count and layout, and the layout must exist before shuffling
    /// reads AllPuzzlePieces.
    /// </summary>
    void Start()
    {
        // With multi-touch disabled, only one touch is reported, so the mouse-button checks in
        // Update see a single pointer.
        Input.multiTouchEnabled = false;
        Init();
        PopuniMapuKomadica();
        nazSl = PlayerPrefs.GetString("NazivSlike", "0");
        IMG = (Texture)Resources.Load("Puzzle/Start/Slike/" + nazSl);
        // Rows follow the image aspect, rounded up. With 4 columns, 1000×800 gives ceil(3.2) = 4
        // rows and 1024×768 gives exactly 3.
        brojKomY = Mathf.CeilToInt((float)brojKomX * (float)IMG.height / (float)IMG.width);
        ukupanBrKom = brojKomX * brojKomY;
        RasporediElemente(brojKomX, brojKomY);

        madeMove = true;

        // Set before the shuffle; dictionary now holds ukupanBrKom entries, so the win check
        // cannot fire until pieces are snapped.
        PosAreSet = true;
        PromesajKomadiceGoreDole();

    }

    void Init()
    {
        // Mode 0, which is also the default, selects the easy column count; any other value
        // selects hard.
        if (PlayerPrefs.GetInt("puzzleMode", 0) == 0)
            brojKomX = Podesavanja.dimenzijaPuzleEasy;
        else
            brojKomX = Podesavanja.dimenzijaPuzleHard;

        mapaKomadica = new Dictionary<string, Vector2>();
        AllPuzzlePieces.Clear();
    }

    private List<string> list = new List<string>();
    /// <summary>
    /// Runs both animations, the one-shot win check and the press/release pointer handling.
    /// </summary>
    void Update()
    {
        if (bPomoc == true)
        {
            PomocAnim();
        }
        if (bAnimRazmestanje == true)
        {
            AnimacijaPomeranjaKomadica();
        }

        // StartCoroutine runs AnimcijaKraj synchronously up to its first yield, so PosAreSet is
        // already false before the next frame and the coroutine is not started twice.
        if (dictionary.Count == 0 && PosAreSet == true)
        {
            StartCoroutine(AnimcijaKraj());
        }

        // The press records the pointer position and the name of whatever collider the ray hits.
        if (Input.GetMouseButtonDown(0))
        {
            clickedOn = " ";
            mousePocPos = Input.mousePosition;
            clickedOn = RaycastFunct(Input.mousePosition);
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Only objects named in RasporediElemente start with pp_r, so clicks on anything else
            // are ignored.
            if (clickedOn.Contains("pp_r"))
            {
                try
                {
                    imeDela = GameObject.Find(clickedOn).transform.name;
                    // If the piece is no longer in dictionary (already snapped), the lookup throws
                    // and the empty catch leaves value and pom1 as they were.
                    value = new Vector3(dictionary[imeDela].x, dictionary[imeDela].y, 0);
                    // z is dropped from both vectors so that the later distance check compares
                    // only x and y.
                    pom1 = new Vector3(GameObject.Find(imeDela).transform.position.x, GameObject.Find(imeDela).transform.position.y, 0);
                }
                catch { }
            }
            clickedOn = " ";
        }

    }

    /// <summary>
    /// Funkcija je vezana za dugme za pomoć koje je na sceni
    /// </summary>
    public void SetHelp()
    {
        // Help is also refused while the scatter animation runs, since both animations move
        // pieces.
        if (bPomoc == false && bAnimRazmestanje == false) //da ne bi opet pozvao pre negog se zavrsi 
            PrikaziPomoc();

        Debug.Log("Call Help!");
    }

    #region Rasporedjivanje
    /// <summary>
    /// The body reads the static brojKomX and brojKomY fields, not the two parameters.
    /// </summary>
    public void RasporediElemente(int _brojKomX, int _brojKomY)
    {
        float slikaOdnos;
        float osnOdnos;

        slikaOdnos = (float)IMG.width / IMG.height;
        osnOdnos = pozadina2.transform.localScale.x / pozadina2.transform.localScale.y;

        Debug.Log(slikaOdnos + " " + osnOdnos);

        // Images narrower than 0.69 width/height are sized as if they had that ratio.
        if (slikaOdnos < 0.69f)
            slikaOdnos = 0.69f;

        // If the image is relatively wider than the board, board width limits the scale; otherwise
        // board height times the image ratio does. For a board 10 wide with 4 columns: 10/(4*16.2)
        // ≈ 0.154.
        if (slikaOdnos > osnOdnos)
        {
            scaleX = pozadina2.transform.localScale.x / (brojKomX * 16.20f);
            scaleY = scaleX;
        }
        else
        {
            scaleX = pozadina2.transform.localScale.y * slikaOdnos / (brojKomX * 16.20f);
            scaleY = scaleX;
        }

        Debug.Log("sc " + scaleX);

        int j = 0;
        // Rows are built top-down and columns left to right, so j = i*brojKomX + n, and the pieces
        // above (j-brojKomX) and to the left (j-1) already exist.
        for (int i = 0; i < brojKomY; i++)
        {
            for (int n = 0; n < brojKomX; n++)
            {
                StrDole = PuzzleData.Strana.ispupcenje;
                StrGore = PuzzleData.Strana.ispupcenje;
                StrLevo = PuzzleData.Strana.ispupcenje;
                StrDesno = PuzzleData.Strana.ispupcenje;

                // The top row is flat. Otherwise the top is the complement of the bottom of the
                // piece above: a tab there means a socket here, and anything else means a tab.
                if (i == 0)
                    StrGore = PuzzleData.Strana.ravno; // ako je u prvom redu
                else
                {
                    if (AllPuzzlePieces[j - brojKomX].komadic.GetComponent<CombineSides>().StrDole == PuzzleData.Strana.ispupcenje) // pogledaj komad koji je ocista iznad
                        StrGore = PuzzleData.Strana.udubljenje;
                    else
                        StrGore = PuzzleData.Strana.ispupcenje;
                }

                // The bottom row is flat. Otherwise the bottom is random: the int overload
                // Range(0,2) returns 0 or 1, so tab and socket are equally likely.
                if (i == brojKomY - 1)
                    StrDole = PuzzleData.Strana.ravno;
                else
                {
                    int uDole = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
                    if (uDole == 0)
                    {
                        StrDole = PuzzleData.Strana.ispupcenje;
                    }
                    else
                    {
                        StrDole = PuzzleData.Strana.udubljenje;
                    }
                }

                // The left edge works the same way as the top edge, but mirrors the right side of
                // the piece at j-1.
                if (n == 0)
                    StrLevo = PuzzleData.Strana.ravno; // ako je u prvoj koloni
                else
                {
                    if (AllPuzzlePieces[j - 1].komadic.GetComponent<CombineSides>().StrDesno == PuzzleData.Strana.ispupcenje)
                        StrLevo = PuzzleData.Strana.udubljenje;
                    else
                        StrLevo = PuzzleData.Strana.ispupcenje;
                }

                if (n == brojKomX - 1)
                    StrDesno = PuzzleData.Strana.ravno;
                else
                {
                    int udesno = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
                    if (udesno == 0)
                    {
                        StrDesno = PuzzleData.Strana.ispupcenje;
                    }
                    else
                    {
                        StrDesno = PuzzleData.Strana.udubljenje;
                    }
                }


                // Letters are appended in the order top, right, bottom, left. The top-left corner
                // with a right tab and a bottom socket gives "RIUR".
                string nizSlova = string.Empty;
                DodajSlovo(ref nizSlova, StrGore);
                DodajSlovo(ref nizSlova, StrDesno);
                DodajSlovo(ref nizSlova, StrDole);
                DodajSlovo(ref nizSlova, StrLevo);

                GameObject p = (GameObject)Instantiate(komadic);
                // CombineSides receives all four sides plus the grid size and cell so that it can
                // build the piece shape.
                p.GetComponent<CombineSides>().KreirajKomadic(StrGore, StrDole, StrLevo, StrDesno, brojKomX, brojKomY, n, i);

                p.transform.GetComponent<Renderer>().material.mainTexture = IMG;

                // The decal texture is scaled so that the full image spans brojKomX by brojKomY
                // sixteenths of texture space.
                float scaleKomX = brojKomX * (1f / 16f);
                float scaleKomY = brojKomY * (1f / 16f);

                // The atlas cell origin is shifted by 1/8 per cell, then by 1/16 per column and
                // row, to show this piece's slice. For brojKomY=3 and "RIUR" at cell (2,2), n=0,
                // i=0: y base = 12/16 + 0.03125 = 0.78125, offset = (0.28125, 0.53125).
                float uvPoljeFormazaX = 0.03125f;
                float uvPoljeFormazaY = (15f - brojKomY) / 16f + 0.03125f;

                // A side code missing from the table makes this indexer throw and stops the
                // layout.
                Vector2 pozKomInUVkoord = mapaKomadica[nizSlova];
                float offsetThisKomX = uvPoljeFormazaX + ((1.0f / 8.0f) * pozKomInUVkoord.x);
                float offsetThisKomY = uvPoljeFormazaY - ((1.0f / 8.0f) * pozKomInUVkoord.y);

                float x = offsetThisKomX - (float)n * (1f / 16f);
                float y = offsetThisKomY + (float)i * (1f / 16f);

                p.transform.GetComponent<Renderer>().material.SetTextureScale("_DecalTex", new Vector2(scaleKomX, scaleKomY));
                p.transform.GetComponent<Renderer>().material.SetTextureOffset("_DecalTex", new Vector2(x, y));
                
                // The same scale spaces the grid. The following position puts column n at
                // n*razmak*scaleX and row i at -i*razmak*scaleY, then subtracts half the span to
                // centre the grid on pozadina2. With 4 columns, razmak 2 and scale 0.15, x runs
                // from -0.45 to +0.45 around the centre, and z ends at pozadina2.z - 0.5.
                p.transform.localScale = new Vector3(scaleX, scaleY, 0.1f);

                //udaljeno razmestanje:  razmak eksplicitno u uvec !!!!
                p.transform.position = (new Vector3(n * razmak * scaleX, -i * razmak * scaleY, -1f) + pozadina2.transform.position) - (new Vector3((brojKomX - 1) * razmak * scaleX, -((brojKomY - 1) * razmak * scaleY), -1f)) * 0.5f;

                // Zero-padded name, for example j=5, n=1, i=1 → "pp_r005_x01_y01"; Update filters
                // clicks on the pp_r prefix.
                p.name = "pp_r" + j.ToString().PadLeft(3, '0') + "_x" + (n).ToString().PadLeft(2, '0') + "_y" + (i).ToString().PadLeft(2, '0');

                // Each piece gets its own parent tagged Respawn. PrikaziPomoc treats a parent with
                // exactly one child as a piece not yet joined to others.
                GameObject par = new GameObject("par_" + j.ToString().PadLeft(3, '0'));
                par.tag = "Respawn";
                par.transform.position = p.transform.position;
                p.transform.parent = par.transform;

                Sx = p.transform.localScale.x;
                Sy = p.transform.localScale.y;

                Vector3 poz = p.transform.position;

                // The solved position is the snap target for ProveriPozicijuKomada; names are
                // unique through j, so Add does not meet duplicates.
                dictionary.Add(p.name, poz);

                // True only for the four grid corners; the next test takes every piece on the
                // outer border.
                if ((i == 0 && n == 0) || (n == 0 && i == brojKomY - 1) || (i == 0 && n == brojKomX - 1) || (n == brojKomX - 1 && i == brojKomY - 1))
                {
                    ivica.Add(p.name);
                }
                if (i == 0 || n == 0 || i == brojKomY - 1 || n == brojKomX - 1)
                {
                    saStrane.Add(p.name);
                }

                PuzzleData.PuzzlePieceData dat = new PuzzleData.PuzzlePieceData(p, p.transform.position, j, n, i, razmak, scaleX, scaleY, StrGore, StrDole, StrLevo, StrDesno);
                AllPuzzlePieces.Add(j, dat);
                j++;
            }
            if (bPomocSlika == true)
            {
               
            }
        }
    }

    /// <summary>
    /// Copies the pieces, shuffles the copy with 100 random swaps, then gives each one a target in
    /// a horizontal band near the top or bottom of the camera view and starts the scatter
    /// animation.
    /// </summary>
    public void PromesajKomadiceGoreDole()
    {
        float newRandX;
        float newRandY;
        PuzzleData.PuzzlePieceData[] tempPieces = new PuzzleData.PuzzlePieceData[ukupanBrKom];
        for (int i = 0; i < ukupanBrKom; i++)
        {
            tempPieces[i] = AllPuzzlePieces[i];
        }

        for (int i = 0; i < 100; i++)
        {
            // The int overload of Range excludes the upper bound, so indices stay in
            // 0..ukupanBrKom-1; swapping an index with itself changes nothing.
            int randInd = Mathf.FloorToInt(UnityEngine.Random.Range(0, ukupanBrKom));
            PuzzleData.PuzzlePieceData tempPiece = tempPieces[randInd];

            int randInd2 = Mathf.FloorToInt(UnityEngine.Random.Range(0, ukupanBrKom));
            tempPieces[randInd] = tempPieces[randInd2];
            tempPieces[randInd2] = tempPiece;
        }

        for (int i = 0; i < ukupanBrKom; i++)
        {
            // x spans the viewport width inset by 0.4; y lies 1.7 to 1.85 below the top of the
            // view. For a top at y=5 the band is 3.15–3.3.
            newRandX = UnityEngine.Random.Range(Camera.main.ViewportToWorldPoint(Vector3.zero).x + 0.4f, Camera.main.ViewportToWorldPoint(Vector3.one).x - 0.4f);
            newRandY = UnityEngine.Random.Range(Camera.main.ViewportToWorldPoint(Vector3.one).y - 1.7f, Camera.main.ViewportToWorldPoint(Vector3.one).y - 1.85f);
            // Odd slots negate y, mirroring the band around world y=0, so the shuffled pieces
            // alternate between the two bands.
            if(i%2==0)
                newRandY *= 1;
            else
                newRandY *= -1;

            // The animation starts from the current position and moves to a random depth between
            // -2.9 and -1.1.
            tempPieces[i].PocetnaPozicijaRoditelja = tempPieces[i].TrenutnaPozicijaRoditelja;
            tempPieces[i].ZadataPozicijaRoditelja = new Vector3(newRandX, newRandY, (UnityEngine.Random.Range(-1.1f, -2.9f)));

        }
        // fVreme is reset so that the Lerp in AnimacijaPomeranjaKomadica starts at the start
        // positions.
        bAnimRazmestanje = true;
        fVreme = 0;
    }


    /// <summary>
    /// Meša komadice u kvadratnoj formi na snegu
    /// </summary>
    public void PromesajKomadice()
    {
        float newRandX;
        float newRandY;
        // Half-extents of the scatter area: a quarter of the board width and 1/3.3 of its height,
        // each plus 0.2.
        float X = (pozadina2.transform.localScale.x / 4f) + 0.2f;
        float Y = (pozadina2.transform.localScale.y / 3.3f) + 0.2f;
        PuzzleData.PuzzlePieceData[] tempPieces = new PuzzleData.PuzzlePieceData[ukupanBrKom];
        for (int i = 0; i < ukupanBrKom; i++)
        {
            tempPieces[i] = AllPuzzlePieces[i];
        }

        for (int i = 0; i < 100; i++)
        {
            int randInd = Mathf.FloorToInt(UnityEngine.Random.Range(0, ukupanBrKom));
            PuzzleData.PuzzlePieceData tempPiece = tempPieces[randInd];

            int randInd2 = Mathf.FloorToInt(UnityEngine.Random.Range(0, ukupanBrKom));
            tempPieces[randInd] = tempPieces[randInd2];
            tempPieces[randInd2] = tempPiece;
        }

        for (int i = 0; i < ukupanBrKom; i++)
        {
            newRandX = UnityEngine.Random.Range(-X - 1.25f, X + 1.25f);
            // Pieces far to the side may take any y in ±(Y+1.75). Otherwise a random sign and a
            // magnitude of Y±1.5 keep them above or below the board.
            if (Mathf.Abs(newRandX) > (pozadina2.transform.localScale.x) - 2)
            {
                newRandY = UnityEngine.Random.Range(-Y - 1.75f, Y + 1.75f);
            }
            else
                newRandY = Mathf.Sign(UnityEngine.Random.Range(-Y, Y)) * UnityEngine.Random.Range(Y - 1.5f, Y + 1.5f);
            tempPieces[i].PocetnaPozicijaRoditelja = tempPieces[i].TrenutnaPozicijaRoditelja;
            // Depth steps by KorakPomeranja per shuffled slot, so pieces stack in a fixed order.
            tempPieces[i].ZadataPozicijaRoditelja =new Vector3(newRandX, newRandY,
                pocetnaVisinaKomadica - i * KorakPomeranja);
            // Overwritten on every iteration, so only the last slot's value remains. With 12
            // pieces: (-1.1 - 11)*0.05 = -0.605.
            maxVisinaKomadica = (pocetnaVisinaKomadica - i) * KorakPomeranja;

        }
        bAnimRazmestanje = true;
        fVreme = 0;
    }

    void AnimacijaPomeranjaKomadica()
    {
        // Vector3.Lerp clamps its factor to 0..1, so pieces reach their targets at one second and
        // stay there.
        fVreme += Time.deltaTime;
        for(int i=0;i<ukupanBrKom;i++)
        {
            AllPuzzlePieces[i].TrenutnaPozicijaRoditelja = Vector3.Lerp(AllPuzzlePieces[i].PocetnaPozicijaRoditelja,
                AllPuzzlePieces[i].ZadataPozicijaRoditelja, fVreme);
        }
        // The flag is cleared after 1.1 s, shortly after every piece has arrived.
        if(fVreme>1.1f)
        {
            bAnimRazmestanje = false;
        }
    }

    #endregion

    //Animacija nakon rešavanja puzzli
    IEnumerator AnimcijaKraj()
    {

        // Cleared before anything else so that Update does not start this coroutine again.
        PosAreSet = false;
        // The win sound plays only if the music preference, which defaults to on, is 1.
        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
        {
            if (!winSound.isPlaying)
            {
                winSound.loop = false;
                winSound.Play();
            }
        }


        // The end screen and fireworks appear 1.4 s after the win sound starts.
        yield return new WaitForSeconds(1.4f);
        ekranZaKraj.SetActive(true);
        vatrometZvuk.Play();

        // Marks this image as solved in PlayerPrefs and shows it in the GallerySetPhoto sprite.
        PlayerPrefs.SetString("puzzleSolved" + nazSl, "ss");
        GameObject.Find("GallerySetPhoto").transform.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("Puzzle/Start/Slike/" + nazSl, typeof(Sprite));

        // Easy mode pays 5 coins and hard mode pays 10. The session win counter of the mode
        // reports a mission only on exactly its 2nd, 3rd, 4th or 5th win.
        if (PlayerPrefs.GetInt("puzzleMode", 0) == 0)
        {
            int dobitak = 5;
            nagradaTxt1.text = "+" + dobitak.ToString();
            nagradaTxt2.text = "+" + dobitak.ToString();
            brojPobeda++;
            if (brojPobeda == 2)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(9, 1, 9);
            }
            else if (brojPobeda == 3)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(24, 1, 24);
            }
            else if (brojPobeda == 4)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(45, 1, 45);
            }
            else if (brojPobeda == 5)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(63, 1, 63);
            }
            CoinsDiamondsController.IzmeniStanjeCoina(dobitak);

        }
        else
        {
            int dobitak = 10;
            nagradaTxt1.text = "+" + dobitak.ToString();
            nagradaTxt2.text = "+" + dobitak.ToString();
            brojPobedaHard++;
            if (brojPobedaHard == 2)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(33, 1, 33);
            }
            else if (brojPobedaHard == 3)
            {
                 MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(54, 1, 54);
            }
            else if (brojPobedaHard == 4)
            {
                 MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(69, 1, 69);
            }
            else if (brojPobedaHard == 5)
            {
                 MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(81, 1, 81);
            }
            CoinsDiamondsController.IzmeniStanjeCoina(dobitak);
        }

        nagradaAnim.SetActive(true);

    }

    #region Pomoc

    /// <summary>
    /// Finds one unjoined piece and a neighbour of it in the grid that is still loose, then arms
    /// PomocAnim to highlight the pair. Any exception is caught and help does nothing.
    /// </summary>
    void PrikaziPomoc()
    {
        try
        {
            // Fetches every piece parent created in RasporediElemente.
            GameObject[] resp = GameObject.FindGameObjectsWithTag("Respawn"); //dohvaćam sve njih

            List<GameObject> aktivni = new List<GameObject>();
            List<PuzzleData.PuzzlePieceData> lijepi = new List<PuzzleData.PuzzlePieceData>();

            for (int i = 0; i < resp.Length; i++)
            {
                // A parent still counts only if it has exactly one child and that child's collider
                // is enabled, meaning it is not snapped.
                if ((resp[i].transform.childCount == 1) && resp[i].transform.GetChild(0).GetComponent<BoxCollider>().enabled == true)
                {//dodaj u listu one koji nisu iskljuceni tj zalepljeni (samo gde broj dece je 1 )
                    aktivni.Add(resp[i]);
                }
            }

            // At least two loose pieces are needed to show a pair.
            if (aktivni.Count > 1)
            {

                int rndInd = Mathf.FloorToInt(UnityEngine.Random.Range(0, aktivni.Count)); //uzmi jedan komad nekad bio roditelj sad samo komad 
                GameObject thisPar1 = aktivni[rndInd];

                // redniBroj is the piece's key into AllPuzzlePieces, so the neighbours are found
                // by ordinal arithmetic.
                int redniBroj = thisPar1.transform.GetChild(0).GetComponent<PuzzlePiece>().redniBroj; // redni broj di je postavljen rediti maticni komad
                skalePiece = AllPuzzlePieces[redniBroj].komadic.transform.localScale;

                try
                {
                    // The left neighbour is added only if redX of the chosen piece is above zero.
                    // The right neighbour is added only if its own redX is above zero, which
                    // excludes wrapping to the next row.
                    if (AllPuzzlePieces[redniBroj].redX > 0)
                        lijepi.Add(AllPuzzlePieces[redniBroj - 1]);
                }
                catch { }
                try
                {
                    if (AllPuzzlePieces[redniBroj + 1].redX > 0)
                        lijepi.Add(AllPuzzlePieces[redniBroj + 1]);
                }
                catch { }
                try
                {
                    // Keys above the first row or below the last row do not exist; the indexer
                    // throws and the catch skips that neighbour.
                    lijepi.Add(AllPuzzlePieces[redniBroj - brojKomX]);
                }
                catch { }
                try
                {
                    lijepi.Add(AllPuzzlePieces[redniBroj + brojKomX]);
                }
                catch { }

                int i = 0;
                rndInd = Mathf.FloorToInt(UnityEngine.Random.Range(0, lijepi.Count));

                // Takes the first neighbour in list order (left, right, above, below) whose
                // collider is still enabled.
                for (; i < lijepi.Count; i++) //dohvati listu bilokog mogućeg za lepljenje 
                {
                        int drugiIndex = lijepi[i].redniBroj;
                    if (AllPuzzlePieces[drugiIndex].komadic.transform.GetComponent<BoxCollider>().enabled == true)
                    {

                        // Both pieces animate between the neighbour's scale and 1.2 times that
                        // scale.
                        skalePiece = AllPuzzlePieces[drugiIndex].komadic.transform.localScale;
                        skalePiece2 = skalePiece * 1.2f;

                            // nasumicno dohvati jednog njegovog suseda i pozovi zum on 2
                            rbPom1 = AllPuzzlePieces[redniBroj].komadic;
                            rbPom2 = AllPuzzlePieces[drugiIndex].komadic;

                            // The start positions are kept so that PomocAnim can restore the
                            // pieces with only a small z offset.
                            posPiece = rbPom1.transform.position;
                            posPiece2 = rbPom2.transform.position;

                            bPomoc = true;

                        break;
                    }
                }
            }
        }
        catch
        {

        }


    }

    void PomocAnim()
    {
        // Timeline in seconds: 0–0.5, the first piece is in front and grows; 0.5–1, it shrinks
        // while the second grows; 1–1.5, the second shrinks; after that both are reset.
        tPomoc += Time.deltaTime;
        if (tPomoc < 0.5f)
        {
            rbPom1.transform.position = posPiece + new Vector3(0f, 0f, -6.0f);
            rbPom2.transform.position = posPiece2 + new Vector3(0f, 0f, -5.0f);
            // Slerp clamps its factor, so with ×4 the growth is complete at 0.25 s and then holds.
            rbPom1.transform.localScale = Vector3.Slerp(skalePiece, skalePiece2, tPomoc * 4.0f);
        }
        else if (tPomoc < 1f)
        {
            rbPom1.transform.localScale = Vector3.Slerp(skalePiece, skalePiece2, 1.0f - ((tPomoc - 0.5f) * 4.0f));
            rbPom2.transform.localScale = Vector3.Slerp(skalePiece, skalePiece2, (tPomoc - 0.5f) * 4.0f);
            // After 0.625 s the depths swap, bringing the second piece in front of the first.
            if (tPomoc > 0.625f)
            {
                rbPom1.transform.position = posPiece + new Vector3(0f, 0f, -5.0f);
                rbPom2.transform.position = posPiece2 + new Vector3(0f, 0f, -6.0f);
            }
        }
        else if (tPomoc < 1.5f)
        {
            rbPom1.transform.localScale = skalePiece;
            rbPom2.transform.localScale = Vector3.Slerp(skalePiece2, skalePiece, (tPomoc - 1f) * 4.0f);
        }
        else
        {
            // At the end the flags and timer are cleared, and both pieces return to their saved
            // positions with z offset by -0.2.
            rbPom2.transform.localScale = skalePiece;
            bPomoc = false;
            tPomoc = 0f;
            rbPom1.transform.position = posPiece + new Vector3(0f, 0f, -0.2f);
            rbPom2.transform.position = posPiece2 + new Vector3(0f, 0f, -0.2f);
        }
    }

    #endregion

    #region Metode za proveravanje i postavljanje pogodene pozicije

    /// <summary>
    /// Compares the positions cached on mouse release. If the piece lies within 0.11 of its solved
    /// spot in x and y, it snaps every sibling under the same parent into place, disables their
    /// colliders and removes them from dictionary. It returns whether a snap happened.
    /// </summary>
    public bool ProveriPozicijuKomada()
    {
        bool ret = false;
        if (dictionary.ContainsKey(imeDela))
        {
            float dist = Vector3.Distance(pom1, value);
            if (dist < 0.11f)
            {
                ret = true;
                // Counts all pieces sharing the grabbed piece's parent, so a group that was joined
                // earlier snaps as a whole.
                int br = GameObject.Find(imeDela).transform.parent.childCount;

                for (int i = 0; i < br; i++)
                {
                    // imeDela is reassigned to each child in turn; all children share the parent,
                    // so the lookup still resolves to the same group.
                    imeDela = GameObject.Find(imeDela).transform.parent.GetChild(i).name;
                    // Each child is placed at its solved x and y with z fixed at -1; it needs an
                    // entry in dictionary.
                    GameObject.Find(imeDela).transform.position = new Vector3(dictionary[imeDela].x, dictionary[imeDela].y, -1f);
                    Debug.Log("Setujem poziciju na : " + GameObject.Find(imeDela).transform.position);
                    GameObject.Find(imeDela).transform.GetComponent<BoxCollider>().enabled = false;
                    dictionary.Remove(imeDela);
                }

                // After the loop imeDela names the last child, so that piece's AudioSource plays
                // the snap sound.
                GameObject.Find(imeDela).transform.GetComponent<PuzzlePiece>().GetComponent<AudioSource>().Play();

            }
            else
            {
                ret = false;
            }
        }
        // Both are reset so that a later call without a new release does not reuse the old piece.
        clickedOn = " ";
        imeDela = " ";

        return ret;
    }

    #endregion

    #region Metode za mapu komadica
    /// <summary>
    /// Fills the 64 side codes, each assigned one (x, y) cell of the 8×8 atlas; RasporediElemente
    /// converts the cell to a UV offset at 1/8 per step.
    /// </summary>
    private void PopuniMapuKomadica()
    {
        mapaKomadica.Add("IIII", new Vector2(0, 0));
        mapaKomadica.Add("IUII", new Vector2(0, 1));
        mapaKomadica.Add("IIIU", new Vector2(0, 2));
        mapaKomadica.Add("UUIU", new Vector2(0, 3));
        mapaKomadica.Add("RIII", new Vector2(0, 4));
        mapaKomadica.Add("IIRI", new Vector2(0, 5));
        mapaKomadica.Add("IRII", new Vector2(0, 6));
        mapaKomadica.Add("IIIR", new Vector2(0, 7));

        mapaKomadica.Add("UUUU", new Vector2(1, 0));
        mapaKomadica.Add("IIUI", new Vector2(1, 1));
        mapaKomadica.Add("UIII", new Vector2(1, 2));
        mapaKomadica.Add("UIUU", new Vector2(1, 3));
        mapaKomadica.Add("RIIU", new Vector2(1, 4));
        mapaKomadica.Add("IIRU", new Vector2(1, 5));
        mapaKomadica.Add("URII", new Vector2(1, 6));
        mapaKomadica.Add("UIIR", new Vector2(1, 7));

        mapaKomadica.Add("RIIR", new Vector2(2, 0));
        mapaKomadica.Add("RUIR", new Vector2(2, 1));
        mapaKomadica.Add("RIUR", new Vector2(2, 2));
        mapaKomadica.Add("RUUR", new Vector2(2, 3));
        mapaKomadica.Add("RUII", new Vector2(2, 4));
        mapaKomadica.Add("IURI", new Vector2(2, 5));
        mapaKomadica.Add("IRUI", new Vector2(2, 6));
        mapaKomadica.Add("IIUR", new Vector2(2, 7));

        mapaKomadica.Add("RRII", new Vector2(3, 0));
        mapaKomadica.Add("RRIU", new Vector2(3, 1));
        mapaKomadica.Add("RRUI", new Vector2(3, 2));
        mapaKomadica.Add("RRUU", new Vector2(3, 3));
        mapaKomadica.Add("RUIU", new Vector2(3, 4));
        mapaKomadica.Add("IURU", new Vector2(3, 5));
        mapaKomadica.Add("URUI", new Vector2(3, 6));
        mapaKomadica.Add("UIUR", new Vector2(3, 7));

        mapaKomadica.Add("IIRR", new Vector2(4, 0));
        mapaKomadica.Add("UIRR", new Vector2(4, 1));
        mapaKomadica.Add("IURR", new Vector2(4, 2));
        mapaKomadica.Add("UURR", new Vector2(4, 3));
        mapaKomadica.Add("RIUI", new Vector2(4, 4));
        mapaKomadica.Add("UIRI", new Vector2(4, 5));
        mapaKomadica.Add("IRIU", new Vector2(4, 6));
        mapaKomadica.Add("IUIR", new Vector2(4, 7));

        mapaKomadica.Add("IRRI", new Vector2(5, 0));
        mapaKomadica.Add("URRI", new Vector2(5, 1));
        mapaKomadica.Add("IRRU", new Vector2(5, 2));
        mapaKomadica.Add("URRU", new Vector2(5, 3));
        mapaKomadica.Add("RIUU", new Vector2(5, 4));
        mapaKomadica.Add("UIRU", new Vector2(5, 5));
        mapaKomadica.Add("URIU", new Vector2(5, 6));
        mapaKomadica.Add("UUIR", new Vector2(5, 7));

        mapaKomadica.Add("IIUU", new Vector2(6, 0));
        mapaKomadica.Add("UIIU", new Vector2(6, 1));
        mapaKomadica.Add("IUUI", new Vector2(6, 2));
        mapaKomadica.Add("UUII", new Vector2(6, 3));
        mapaKomadica.Add("RUUI", new Vector2(6, 4));
        mapaKomadica.Add("UURI", new Vector2(6, 5));
        mapaKomadica.Add("IRUU", new Vector2(6, 6));
        mapaKomadica.Add("IUUR", new Vector2(6, 7));

        mapaKomadica.Add("IUIU", new Vector2(7, 0));
        mapaKomadica.Add("UIUI", new Vector2(7, 1));
        mapaKomadica.Add("IUUU", new Vector2(7, 2));
        mapaKomadica.Add("UUUI", new Vector2(7, 3));
        mapaKomadica.Add("RUUU", new Vector2(7, 4));
        mapaKomadica.Add("UURU", new Vector2(7, 5));
        mapaKomadica.Add("URUU", new Vector2(7, 6));
        mapaKomadica.Add("UUUR", new Vector2(7, 7));
    }


    private void DodajSlovo(ref string _rec, PuzzleData.Strana _strana)
    {
        string s = string.Empty;
        // Tab becomes I, socket becomes U and flat becomes R; any other value appends nothing.
        switch (_strana)
        {
            case PuzzleData.Strana.ispupcenje:
                s = "I"; break;
            case PuzzleData.Strana.udubljenje:
                s = "U"; break;
            case PuzzleData.Strana.ravno:
                s = "R"; break;
        }
        _rec += s;
    }

    #endregion

    #region Metode za RayCasting funkcionalnosti

    /// <summary>
    /// Casts a ray from the camera through Input.mousePosition (the parameter is not read) and
    /// returns the name of the hit transform, or a single space on a miss.
    /// </summary>
    private string RaycastFunct(Vector3 mousePosition)
    {
        hitInfo = new RaycastHit();

        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitInfo))
        {
            return hitInfo.transform.name;
        }
        return " ";
    }
    #endregion

    #region Korisne funkcije
    /// <summary>
    /// Counts the children of a whose names contain "par" and whose first child has a visible
    /// MeshRenderer. Each such child must itself have a child, or GetChild throws.
    /// </summary>
    int brojDece(Transform a)
    {
        cam = Camera.main;
        // Refreshes the visible world size as a side effect: an orthographic size of 5 with aspect
        // 1.6 gives a height of 10 and a width of 16.
        CamHeight = 2f * cam.orthographicSize;
        CamWidth = CamHeight * cam.aspect;
        int brKom = 0;
        foreach (Transform child in a)
        {
            if ((child.name.Contains("par")) && (child.GetChild(0).GetComponent<MeshRenderer>().enabled == true))
                brKom++;
        }
        return brKom;
    }
    #endregion
}
