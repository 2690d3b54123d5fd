/*
 * Runs an arc-shaped colour picker whose child buttons sit on a circle of radius 6.8744, spaced
 * 6.5 degrees apart; the user turns it by dragging or by tapping a button. Setuj_Vrednosti fills
 * the buttons with colours and turns the arc to the selected colour. Update then drives a small
 * state machine from the pointer: press, drag, and release into either coasting or a spin toward
 * the tapped button. While the arc turns, CheckAndSetElements moves the button leaving one end
 * over to the other end, and PromeniBoje shifts the colours and indeksiBoja with it; when motion
 * stops, NormalizujKrug aligns the topmost button and passes indeksiBoja[4] to the room script on
 * InterfejsSkripta.
 */
using UnityEngine;
using System.Collections.Generic;
public class SliderClickerRotational : MonoBehaviour
{

    public Transform objekat_koji_se_rotira;
    public Transform parent_od_dugmica;
    public Transform pozadina_za_kliktanje;

    /// <summary>
    /// Lerp factor applied each coasting frame while the speed is larger than
    /// granicna_vrednost_za_smanjenje_brzine; speed 10 becomes 9.8 after one frame. Slower speeds
    /// use koeficijent_smanjenja_brzine_2 (0.07), so the arc slows faster near the end.
    /// </summary>
    private float koeficijent_smanjenja_brzine = 0.02f;
    private float granicna_vrednost_za_smanjenje_brzine = 4.0f;
    private float koeficijent_smanjenja_brzine_2 = 0.07f;
    /// <summary>
    /// Once the coasting speed falls below this many degrees per frame, NormalizujKrug snaps the
    /// arc into place.
    /// </summary>
    private float granicna_brzina_za_snep = 0.5f;

    private bool pustena_animacija_dugmeta;
    private Transform transform_koji_se_animira;

    /// <summary>
    /// Index of the button a tap was released on, or -1 when the last release was not on a button.
    /// </summary>
    private int indeksKliknutogDugmeta = -1;
    /// <summary>
    /// Pointer travel in world units, on x or on y, beyond which a press stops counting as a tap
    /// and becomes a drag.
    /// </summary>
    private float granica_za_klik = 0.3f;

    /// <summary>
    /// True after a tap on a button. Update then spins the arc toward that button instead of
    /// letting it coast.
    /// </summary>
    private bool klik;


    /// <summary>
    /// Makes the coasting snap happen only once per release.
    /// </summary>
    private bool prosao_kroz_petlju;

    private float razlika_po_x;

    private float razlika_po_y;

    private float brzina_kretanja;

    /// <summary>
    /// bool_prst_dole is set while the pointer is held. bool_prst_gore is set while the arc still
    /// moves after a release, either coasting or spinning toward a tapped button.
    /// </summary>
    private bool bool_prst_dole;
    private bool bool_prst_gore;

    private bool potencijalni_klik;

    private Vector3 pocetna_pozicija_misa;
    private Vector3 trenutna_pozicija_misa;

    /// <summary>
    /// A rotation window of plus and minus 3.25 degrees around the current slot. Each time a button
    /// is recycled, CheckAndSetElements shifts the window by one 6.5-degree spacing using the
    /// koeficijent rotations.
    /// </summary>
    Quaternion temp_granica_donja = new Quaternion();
    Quaternion temp_granica_gornja = new Quaternion();
    Quaternion koeficijent_donja = new Quaternion();
    Quaternion koeficijent_gornja = new Quaternion();

    /// <summary>
    /// Equals the spacing between buttons, so each whole multiple of it turned means one button has
    /// to move to the other end.
    /// </summary>
    float angleCheck = 6.5f;
    public float tempRotation = 0.5f;

    /// <summary>
    /// Child indices of the current leftmost and rightmost active buttons. brojElemenataGlobal is
    /// the highest active child index, and both indices wrap at it.
    /// </summary>
    int indeksChildaLevo;
    int indeksChildaDesno;
    int brojElemenataGlobal;
    #region FOR ARC SNEP

    Vector3 temp_pozicija_misa;
    Vector3 granica_pozicije;

    /// <summary>
    /// Pivot in world space for measuring pointer angles. Its x of 100 also separates left buttons
    /// from right buttons in Kliknuto_Dugme.
    /// </summary>
    Vector3 centerPoint = new Vector3(100, -9.45f, 0);
    float startRotation;
    float razlikaUglova;
    public float granica_;
    /// <summary>
    /// Degrees per radian, used to convert Mathf.Atan2 results.
    /// </summary>
    float radToDegrees = 57.2958f;

    #endregion FOR ARC SNEP END

    /// <summary>
    /// Net count of recycling steps: decreased by each clockwise recycle and increased by each
    /// recycle in the other direction.
    /// </summary>
    int brojacPrebacivanja;
    
    /// <summary>
    /// Colour index shown on each active button, from left to right. The first and last entries
    /// match, because n colours fill n+1 buttons. Entry 4 is the colour on the top slot.
    /// </summary>
    List<int> indeksiBoja = new List<int>();

    public Transform InterfejsSkripta; 


    /// <summary>
    /// Stores the button whose Bounce3 animation is replayed on release when
    /// pustena_animacija_dugmeta is set.
    /// </summary>
    void Klik_na_dole_na_dugme(Transform dugme)
    {

        transform_koji_se_animira = dugme;
    }

    /// <summary>
    /// Starts the spin toward a tapped button. A button left of the pivot (x &lt; 100) gets speed
    /// -1, which turns the arc clockwise by one degree per frame and moves the button right toward
    /// the top; any other button gets +1. razlikaUglova gets the same sign because Update passes
    /// its negation to CheckAndSetElements as the direction.
    /// </summary>
    void Kliknuto_Dugme(int indeks_dugmeta, Vector3 pozicijaDugmeta)
    {

        SoundController.soundController.PustiZvuk(74);
        if (pozicijaDugmeta.x < 100)
        {
            brzina_kretanja = -1.0f;
            razlikaUglova = -1.0f;
        }
        else
        {
            brzina_kretanja = 1.0f;
            razlikaUglova = 1.0f;
        }
        // Hands control to the tap branch of Update, which keeps rotating until this button is
        // topmost.
        bool_prst_gore = true;
    }

    /// <summary>
    /// Resets the rotating object to zero local rotation.
    /// </summary>
    public void Setuj_Granice(float _desno_kraj, float _levo_kraj)
    {

        objekat_koji_se_rotira.localRotation = Quaternion.Euler(Vector3.zero);
    }


    /// <summary>
    /// Fills n+1 buttons for n colours: children 0 to n-1 get nizBoja in order, child n repeats
    /// colour 0, and the remaining children are hidden. With 6 colours, indeksiBoja becomes
    /// [0,1,2,3,4,5,0], and child 4 is on top after PoredjajDugmicePocetak, so colour 4 starts
    /// selected. The parent needs at least n+1 children, and n must be at least 4 for
    /// indeksiBoja[4] to exist.
    /// </summary>
    public void Setuj_Vrednosti(Color[] nizBoja, int selectedColorIndex)
    {

        int brojac = nizBoja.Length;

        indeksiBoja.Clear();

        for (int i = 0; i < brojac + 1; i++)
        {
            parent_od_dugmica.GetChild(i).gameObject.SetActive(true);
            if (parent_od_dugmica.GetChild(i).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>() != null)
            {
                if (i != brojac)
                {
                    parent_od_dugmica.GetChild(i).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color = nizBoja[i];
                    indeksiBoja.Add(i);
                }
                else
                {
                    parent_od_dugmica.GetChild(i).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color = nizBoja[0];
                    indeksiBoja.Add(0);
                }
            }

        }

        for (int i = brojac + 1; i < parent_od_dugmica.childCount; i++)
        {
            parent_od_dugmica.GetChild(i).gameObject.SetActive(false);
        }

        ResetujSveDugmiceNaPocetniPolozaj();
        PoredjajDugmicePocetak();
        indeksChildaLevo = 0;
        indeksChildaDesno = brojac;
        brojElemenataGlobal = brojac;
        objekat_koji_se_rotira.localRotation = Quaternion.Euler(Vector3.zero);
        // Resets the recycling window and step rotations together with the zero rotation above, so
        // later steps are measured from the initial layout.
        temp_granica_donja = Quaternion.Euler(new Vector3(0, 0, -3.25f));
        temp_granica_gornja = Quaternion.Euler(new Vector3(0, 0, 3.25f));
        koeficijent_donja = Quaternion.Euler(new Vector3(0, 0, -6.5f));
        koeficijent_gornja = Quaternion.Euler(new Vector3(0, 0, 6.5f));

        // Turns the arc one spacing at a time until the selected colour is on top, and each step
        // recycles one button and shifts indeksiBoja by one. For example, with colour 4 on top and
        // 2 selected, two clockwise steps turn [0,1,2,3,4,5,0] into [5,0,1,2,3,4,5] and then
        // [4,5,0,1,2,3,4], which puts 2 at entry 4.
        if (indeksiBoja[4] != selectedColorIndex)
        {
            while (indeksiBoja[4] != selectedColorIndex)
            {
                if (indeksiBoja[4] > selectedColorIndex)
                {
                    objekat_koji_se_rotira.Rotate(0, 0, -6.5f);
                    CheckAndSetElements(1);
                }
                else
                {
                    objekat_koji_se_rotira.Rotate(0, 0, 6.5f);
                    CheckAndSetElements(-1);
                }
            }

            Debug.Log("Pusat anim ovde 0");
            parent_od_dugmica.transform.GetChild(selectedColorIndex).gameObject.SetActive(false);
            parent_od_dugmica.transform.GetChild(selectedColorIndex).gameObject.SetActive(true);
            parent_od_dugmica.transform.GetChild(selectedColorIndex).transform.GetComponent<Animation>().PlayQueued("ColorButtonUp");
        }
        else
        {
            Debug.Log("Pusat anim ovde 1");
            parent_od_dugmica.transform.GetChild(selectedColorIndex).gameObject.SetActive(false);
            parent_od_dugmica.transform.GetChild(selectedColorIndex).gameObject.SetActive(true);
            parent_od_dugmica.transform.GetChild(selectedColorIndex).transform.GetComponent<Animation>().PlayQueued("ColorButtonUp");
        }


    }

    /// <summary>
    /// Stops each button's animation and returns its inner visual child to unit scale and zero
    /// offset, which undoes a raised ColorButtonUp state.
    /// </summary>
    void ResetujSveDugmiceNaPocetniPolozaj()
    {
        for (int i = 0; i < parent_od_dugmica.transform.childCount; i++)
        {
            parent_od_dugmica.transform.GetChild(i).GetComponent<Animation>().Stop();
            parent_od_dugmica.transform.GetChild(i).GetChild(0).localScale = new Vector3(1.0f, 1.0f, 1.0f);
            parent_od_dugmica.transform.GetChild(i).GetChild(0).localPosition = new Vector3(0, 0, 0);
        }
    }

    void Update()
    {

        // On press, the extra last loop pass (i equal to childCount) tests the background instead
        // of a button.
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                //Hit.transform sadrzi objekat na koji je tach zakacen

                #region Detektovanje da je clickovano dugme

                for (int i = 0; i < parent_od_dugmica.childCount + 1; i++)
                {

                    if (i < parent_od_dugmica.childCount)
                    {
                        if (hit.transform == parent_od_dugmica.GetChild(i))
                        {
                            Debug.Log("if(hit.transform == parent_od_dugmica.GetChild(i))");
                            // A press on a button always starts as a potential tap.
                            potencijalni_klik = true;
                            bool_prst_dole = true;
                            bool_prst_gore = false;

                            pocetna_pozicija_misa = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(Input.mousePosition);
                            trenutna_pozicija_misa = pocetna_pozicija_misa;

                            // Pointer angle around centerPoint in degrees. Each drag frame rotates
                            // the arc by the change from this value.
                            startRotation = radToDegrees * Mathf.Atan2(pocetna_pozicija_misa.y - centerPoint.y, pocetna_pozicija_misa.x - centerPoint.x);

                            razlika_po_x = 0;
                            razlika_po_y = 0;

                            ResetujSveDugmiceNaPocetniPolozaj();
                        }
                    }
                    else
                    {
                        if (hit.transform == pozadina_za_kliktanje)
                        {
                            // A press on the background while the arc is still moving after a
                            // release stops that motion and starts a drag, but it is not counted
                            // as a tap.
                            if(!bool_prst_gore)
                            {
                                potencijalni_klik = true;
                            }
                            
                            bool_prst_dole = true;
                            bool_prst_gore = false;

                            pocetna_pozicija_misa = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(Input.mousePosition);
                            trenutna_pozicija_misa = pocetna_pozicija_misa;

                            startRotation = radToDegrees * Mathf.Atan2(pocetna_pozicija_misa.y - centerPoint.y, pocetna_pozicija_misa.x - centerPoint.x);

                            razlika_po_x = 0;
                            razlika_po_y = 0;

                            ResetujSveDugmiceNaPocetniPolozaj();
                        }

                    }

                }

                #endregion Detektovanje da je clickovano dugme

            }

        }
        else if (Input.GetMouseButtonUp(0))
        {

            if (pustena_animacija_dugmeta)
            {
                transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0;
                transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
                pustena_animacija_dugmeta = false;
            }

            // Tap state is cleared on every release. The tap path below sets it again if the
            // release lands on a button.
            prosao_kroz_petlju = false;
            klik = false;
            indeksKliknutogDugmeta = -1;
            // A release without dragging past granica_za_klik ray-casts again and, if it hits a
            // button, starts the spin toward it. Otherwise bool_prst_gore stays set with klik
            // false, so the arc coasts at its last speed.
            if (bool_prst_dole && potencijalni_klik)
            {
                Debug.Log("OVO JE KLIK");
                bool_prst_dole = false;
                bool_prst_gore = true;

                Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;

                if (Physics.Raycast(ray, out hit))
                {
                    for (int i = 0; i < parent_od_dugmica.childCount; i++)
                    {
                        if (i < parent_od_dugmica.childCount)
                        {
                            if (hit.transform == parent_od_dugmica.GetChild(i))
                            {
                                Debug.Log("OVO JE KLIK " + i);
                                bool_prst_gore = false;
                                klik = true;
                                indeksKliknutogDugmeta = i;
                                Kliknuto_Dugme(i, parent_od_dugmica.GetChild(i).transform.position);
                            }
                        }

                    }
                }

            }
            else if (bool_prst_dole)
            {
                // A release after a drag switches to coasting.
                bool_prst_dole = false;
                bool_prst_gore = true;
            }
        }
        else if (bool_prst_dole)
        {
            // On each drag frame, the offset from the press point decides whether the press is
            // still a tap.
            trenutna_pozicija_misa = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(Input.mousePosition);

            razlika_po_x = trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
            razlika_po_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;

            if (potencijalni_klik)
            {
                if (razlika_po_x > granica_za_klik || razlika_po_x < -granica_za_klik || razlika_po_y > granica_za_klik || razlika_po_y < -granica_za_klik)
                {
                    potencijalni_klik = false;
                }
            }
            if (!potencijalni_klik)
            {
                // Rotates by the pointer's angular change since the last frame, so the arc follows
                // the finger, and keeps a speed for coasting: a 2-degree change at a deltaTime of
                // 0.016 gives 3.2 degrees per frame.
                float power = radToDegrees * Mathf.Atan2(trenutna_pozicija_misa.y - centerPoint.y, trenutna_pozicija_misa.x - centerPoint.x);
                razlikaUglova = power - startRotation;

                brzina_kretanja = 100 * razlikaUglova * Time.deltaTime;
                objekat_koji_se_rotira.Rotate(0, 0, razlikaUglova);
                startRotation = power;
            }
            // The direction passed is the negated angle change, so a counterclockwise turn
            // recycles buttons the other way.
            CheckAndSetElements(-razlikaUglova);

        }
        else if (bool_prst_gore && !klik)
        {
            // While coasting, the speed eases toward zero, more gently above 4 degrees per frame
            // than below it.
            if (brzina_kretanja > granicna_vrednost_za_smanjenje_brzine || brzina_kretanja < -granicna_vrednost_za_smanjenje_brzine)
            {
                brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0, koeficijent_smanjenja_brzine);
            }
            else
            {
                brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0, koeficijent_smanjenja_brzine_2);
            }
            objekat_koji_se_rotira.Rotate(0, 0, brzina_kretanja);
            // The recycling direction comes from the sign of the last angle change, which matches
            // the sign of the speed because the speed was derived from it.
            CheckAndSetElements(-razlikaUglova);

            // Snaps once when the arc has almost stopped, then ends coasting.
            if (Mathf.Abs(brzina_kretanja) < granicna_brzina_za_snep && !prosao_kroz_petlju)
            {
                NormalizujKrug();
                prosao_kroz_petlju = true;
                bool_prst_gore = false;
            }
        }
        else if (bool_prst_gore && klik)
        {

            // During a tap spin, the arc turns at a constant one degree per frame until the tapped
            // button is the topmost one.
            objekat_koji_se_rotira.Rotate(0, 0, brzina_kretanja);
            CheckAndSetElements(-razlikaUglova);

            // ovde treba ispitati da li je dugme najvise da bi smo se zausatavili
            if (VratiIndeksNajviseg() == indeksKliknutogDugmeta)
            {
                bool_prst_gore = false;
                NormalizujKrug();
            }
        }


    }

    /// <summary>
    /// Returns the active child with the highest world y, or -1 if no active child is above y =
    /// -100. Callers use the result directly as a child index.
    /// </summary>
    int VratiIndeksNajviseg()
    {
        float max = -100;
        int indeks = -1;
        for (int i = 0; i < parent_od_dugmica.childCount; i++)
        {
            if (parent_od_dugmica.GetChild(i).gameObject.activeInHierarchy)
            {
                if (parent_od_dugmica.GetChild(i).transform.position.y > max)
                {
                    max = parent_od_dugmica.GetChild(i).transform.position.y;
                    indeks = i;
                }
            }
        }

        return indeks;
    }

    /// <summary>
    /// Snaps the arc so the topmost button points straight up, by setting the button parent's z
    /// rotation to the negative of that child's local z angle. It then reports the colour at entry
    /// 4 and raises that button with ColorButtonUp, so at least one button must be active.
    /// </summary>
    void NormalizujKrug()
    {
        int indeks = VratiIndeksNajviseg();


        parent_od_dugmica.transform.localRotation = Quaternion.Euler(0, 0, -parent_od_dugmica.transform.GetChild(indeks).transform.localRotation.eulerAngles.z);

        ObojiElement();

        Debug.Log("Pusat anim ovde 2 a indeks najviseg je : " + indeks);
        parent_od_dugmica.transform.GetChild(indeks).transform.GetComponent<Animation>().Play("ColorButtonUp");
        if (!parent_od_dugmica.transform.GetChild(indeks).transform.GetComponent<Animation>().IsPlaying("ColorButtonUp"))
        {
            parent_od_dugmica.transform.GetChild(indeks).transform.GetComponent<Animation>().Play("ColorButtonUp");
        }
    }


    /// <summary>
    /// Passes the top colour index to the first of the listed room scripts found on
    /// InterfejsSkripta, checked in order. Only that script is called, and none is called if none
    /// is present.
    /// </summary>
    void ObojiElement()
    {
        if (InterfejsSkripta.GetComponent<DecorKuhinjaSoba>() != null)
        {
            InterfejsSkripta.GetComponent<DecorKuhinjaSoba>().ObojiElement(indeksiBoja[4]);
        }
        else if (InterfejsSkripta.GetComponent<DressUpSoba>() != null)
        {
            InterfejsSkripta.GetComponent<DressUpSoba>().ObojiElement(indeksiBoja[4]);
        }
        else if (InterfejsSkripta.GetComponent<DecorSpavacaSoba>() != null)
        {
            InterfejsSkripta.GetComponent<DecorSpavacaSoba>().ObojiElement(indeksiBoja[4]);
        }
        else if (InterfejsSkripta.GetComponent<DecorKupatiloSoba>() != null)
        {
            InterfejsSkripta.GetComponent<DecorKupatiloSoba>().ObojiElement(indeksiBoja[4]);
        }
        else if (InterfejsSkripta.GetComponent<DecorDnevnaSoba>() != null)
        {
            InterfejsSkripta.GetComponent<DecorDnevnaSoba>().ObojiElement(indeksiBoja[4]);
        }
    }

    /// <summary>
    /// Logs indeksiBoja as space-separated numbers.
    /// </summary>
    void StampajListuBoja()
    {
        string x = string.Empty;
        for (int i = 0; i < indeksiBoja.Count; i++)
        {
            x += " " + indeksiBoja[i];

        }
        Debug.Log("lista boja je : " + x);
    }

    /// <summary>
    /// Places every child, active or not, on a circle of radius 6.8744 around the parent, 6.5
    /// degrees apart. Child k sits at angle (4 - k) * 6.5 + 90 degrees, so child 4 is at the top
    /// and lower indices lie to the left. For example, child 0 at 116 degrees lands near (-3.01,
    /// 6.18) and is tilted 26 degrees so it faces outward.
    /// </summary>
    void PoredjajDugmicePocetak()
    {
        float amplitude = 6.8744f;
        float ugaoRazmaka = 6.5f;

        float y = 0;
        float z = 6.8744f;
        float pi180 = 0.0174533f;
        float pi180obrnuto = 57.2958f;

        Vector3[] kordinate = new Vector3[parent_od_dugmica.childCount];
        float[] uglovi = new float[parent_od_dugmica.childCount];

        int brojac = 0;

        for (int i = 4; i > 4 - parent_od_dugmica.childCount; i--)
        {
            float ugao = (i * ugaoRazmaka + 90) * pi180;

            z = amplitude * Mathf.Cos(ugao);
            y = amplitude * Mathf.Sin(ugao);

            kordinate[brojac] = new Vector3(z, y, 0);
            uglovi[brojac] = ugao;

            brojac++;
        }

        for (int i = 0; i < parent_od_dugmica.childCount; i++)
        {
            parent_od_dugmica.GetChild(i).localPosition = kordinate[i];
            parent_od_dugmica.GetChild(i).localRotation = Quaternion.Euler(new Vector3(0, 0, uglovi[i] * pi180obrnuto - 90));
        }
    }

    /// <summary>
    /// Recycles buttons once the button parent's rotation has moved a whole spacing past the
    /// current window. A positive smerkretanja (clockwise turn) moves the rightmost button to the
    /// left end, and a negative one moves the leftmost button to the right end. Quaternion.Angle is
    /// unsigned, so the sign decides which window bound is measured from.
    /// </summary>
    void CheckAndSetElements(float smerkretanja)
    {
        if (smerkretanja > 0)
        {
            if (Quaternion.Angle(parent_od_dugmica.localRotation, temp_granica_gornja) >= angleCheck)
            {
                int brojac = 1;
                // Counts the whole spacings past the bound: at an angle of 20 degrees the loop
                // ends with brojac at 4, so 3 buttons are recycled.
                while (Quaternion.Angle(parent_od_dugmica.localRotation, temp_granica_gornja) >= brojac * angleCheck)
                {
                    brojac++;
                }
                brojac -= 1;

                for (int i = 0; i < brojac; i++)
                {
                    temp_granica_donja *= koeficijent_donja;
                    temp_granica_gornja *= koeficijent_donja;


                    Quaternion qvane = parent_od_dugmica.GetChild(indeksChildaLevo).transform.localRotation;
                    Quaternion w = Quaternion.Euler(new Vector3(0, 0, 6.5f));
                    // The moved button takes the leftmost button's tilt plus one spacing, and its
                    // position is then recomputed on the same circle from that tilt.
                    parent_od_dugmica.GetChild(indeksChildaDesno).transform.localRotation = qvane * w;


                    float amplitude = 6.8744f;
                    float amplitude2 = 6.8744f;
                    float x = 0;
                    float pi180 = 0.0174533f;
                    // Adding 90 turns the button's tilt back into its angle on the circle, in
                    // radians; amplitude2 receives the y coordinate.
                    float sinuê = (parent_od_dugmica.GetChild(indeksChildaDesno).transform.localRotation.eulerAngles.z + 90) * pi180;
                    x = amplitude * Mathf.Cos(sinuê);
                    amplitude2 = amplitude * Mathf.Sin(sinuê);
                    parent_od_dugmica.GetChild(indeksChildaDesno).transform.localPosition = new Vector3(x, amplitude2, 0);

                    indeksChildaLevo = indeksChildaDesno;
                    indeksChildaDesno--;
                    // Indices wrap within 0 to brojElemenataGlobal, the range of active buttons.
                    if (indeksChildaDesno < 0)
                    {
                        indeksChildaDesno = brojElemenataGlobal;
                    }

                    brojacPrebacivanja--;
                    // Copies colours and shifts indeksiBoja to match the new button order.
                    PromeniBoje(0);
                }
            }
        }
        else if (smerkretanja < 0)
        {
            if (Quaternion.Angle(parent_od_dugmica.localRotation, temp_granica_donja) >= angleCheck)
            {
                int brojac = 1;
                while (Quaternion.Angle(parent_od_dugmica.localRotation, temp_granica_donja) >= brojac * angleCheck)
                {
                    brojac++;
                }
                brojac -= 1;

                for (int i = 0; i < brojac; i++)
                {

                    temp_granica_donja *= koeficijent_gornja;
                    temp_granica_gornja *= koeficijent_gornja;

                    Quaternion qvane = parent_od_dugmica.GetChild(indeksChildaDesno).transform.localRotation;
                    Quaternion w = Quaternion.Euler(new Vector3(0, 0, -6.5f));
                    // Mirror of the branch above: the leftmost button takes the rightmost button's
                    // tilt minus one spacing and moves to the right end.
                    parent_od_dugmica.GetChild(indeksChildaLevo).transform.localRotation = qvane * w;

                    float amplitude = 6.8744f;
                    float amplitude2 = 6.8744f;
                    float x = 0;
                    float pi180 = 0.0174533f;
                    float sinuê = (parent_od_dugmica.GetChild(indeksChildaLevo).transform.localRotation.eulerAngles.z + 90) * pi180;
                    x = amplitude * Mathf.Cos(sinuê);
                    amplitude2 = amplitude * Mathf.Sin(sinuê);
                    parent_od_dugmica.GetChild(indeksChildaLevo).transform.localPosition = new Vector3(x, amplitude2, 0);

                    indeksChildaDesno = indeksChildaLevo;
                    indeksChildaLevo++;
                    if (indeksChildaLevo > brojElemenataGlobal)
                    {
                        indeksChildaLevo = 0;
                    }

                    brojacPrebacivanja++;
                    PromeniBoje(1);
                }
            }
        }

    }

    /// <summary>
    /// Keeps colours consistent after a recycle. With 0 (clockwise), the new leftmost button takes
    /// the new rightmost button's colour, and indeksiBoja drops its last entry and puts the new
    /// last entry at the front, so [0,1,2,3,4,5,0] becomes [5,0,1,2,3,4,5]. With 1 the steps are
    /// mirrored, so [0,1,2,3,4,5,0] becomes [1,2,3,4,5,0,1].
    /// </summary>
    void PromeniBoje(int desnoIliLevo)
    {
        Transform levi = parent_od_dugmica.GetChild(indeksChildaLevo).GetChild(0).GetChild(0);
        Transform desni = parent_od_dugmica.GetChild(indeksChildaDesno).GetChild(0).GetChild(0);

        if (desnoIliLevo == 0)
        {
            levi.GetComponent<SpriteRenderer>().color = desni.GetComponent<SpriteRenderer>().color;

            indeksiBoja.RemoveAt(indeksiBoja.Count - 1);
            indeksiBoja.Insert(0, indeksiBoja[indeksiBoja.Count - 1]);
        }
        else
        {
            desni.GetComponent<SpriteRenderer>().color = levi.GetComponent<SpriteRenderer>().color;

            indeksiBoja.RemoveAt(0);
            indeksiBoja.Add(indeksiBoja[0]);
        }
    }

}
