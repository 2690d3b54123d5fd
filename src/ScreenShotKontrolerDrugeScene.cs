using UnityEngine;
using System.Collections;

/// <summary>
/// napravi screenShot i sacuvaj ga u galeriju.
/// </summary>
public class ScreenShotKontrolerDrugeScene : MonoBehaviour {

    private SoundController sviZvuci;

    
    public GameObject ShareScreenZaSlike;
    public GameObject slika;
    public Material SlikanaSlika1;
    public GameObject Kamera;


    private string putanja;                                 //promenljiva koje cuva putanju
    public static float odnosShareSlika = 0;                //proverava odnos slike koja kaze koliko odnos sirina prema visini  //ekrana u promenljivu

    public GameObject[] DugmiciDrugaScenaZaGasenja;

    /// <summary>
    /// Blocks a second capture until the running one finishes; it resets only at the end of
    /// ScreenShot.
    /// </summary>
    private bool mozeSlika = true;              //Koristi se za rate mouse up u koje cesto se desava dupla slika


    void Start()
    {
        sviZvuci = SoundController.soundController;      //referenciranje preko soundControllera
        if (!System.IO.Directory.Exists(Application.persistentDataPath + "/MyTalkingPanda"))
        {
            System.IO.Directory.CreateDirectory((Application.persistentDataPath + "/MyTalkingPanda"));
        }

    }

    public void Slikaj()
    {

        if (mozeSlika)
        {
            mozeSlika = false;
            StartCoroutine("ScreenShot");
        }
    }



    //Koroutina za ScreenShot
    private IEnumerator ScreenShot()
    {
        odnosShareSlika = (float)Screen.width / (float)Screen.height;

        yield return new WaitForEndOfFrame();
        int brojka;

        // Shares the brojka key and folder with the main scene, so photos from all scenes form one
        // numbered sequence.
        if (PlayerPrefs.HasKey("brojka")) brojka = PlayerPrefs.GetInt("brojka");
        else brojka = 0;

        brojka++;




        Kamera.SetActive(true);

        // These buttons are hidden for the capture and shown again after it.
        for (int i = 0; i < DugmiciDrugaScenaZaGasenja.Length; i++)
        {
            DugmiciDrugaScenaZaGasenja[i].SetActive(false);
        }



        //id aukteni za ime fajla sa brojem za take screen shoot da ne bi se pogazili podaci sa trenutnim screenShotom
        while (System.IO.File.Exists(Application.persistentDataPath + "/MyTalkingPanda/Photo0" + brojka.ToString() + ".png"))
        {
            brojka++;
        }

        PlayerPrefs.SetInt("brojka", brojka);

        putanja = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + brojka.ToString() + ".png";

        Debug.Log(putanja);
        //cekamo da se sve zavrsi
        yield return new WaitForFixedUpdate();

        //oslobadja 10mb-10000 KB na tabletima
        Resources.UnloadUnusedAssets();

        if (Screen.width < 800)
        {

            //snimi i sacuvaj slike u galeriji
            Application.CaptureScreenshot("/MyTalkingPanda/Photo0" + brojka.ToString() + ".png", 1);
        }
        else
        {
            Application.CaptureScreenshot("/MyTalkingPanda/Photo0" + brojka.ToString() + ".png", 1);
        }



        //dodato sa 11DEC za crash kada se dosta slika pomera u galeriju
        float krajCekanja = Time.realtimeSinceStartup + 10f;
        while (!System.IO.File.Exists(putanja) && Time.realtimeSinceStartup < krajCekanja)
        {
            yield return null;
            yield return null;
        }
        if (!System.IO.File.Exists(putanja))
        {
            for (int i = 0; i < DugmiciDrugaScenaZaGasenja.Length; i++)
            {
                DugmiciDrugaScenaZaGasenja[i].SetActive(true);
            }
            mozeSlika = true;
            yield break;
        }
        yield return new WaitForSeconds(0.3f);



        //salje JavaScriptu ime putanje slike da bi je sacuvao u galeriji


        string put = string.Empty;
        put = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + brojka.ToString() + ".png";

        // tell the web javascript to save picture
        if (GameObject.Find("Komunikacija") != null)
        {
            // Skipped when no object named Komunikacija is found.
            GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju", put);
        }


        Kamera.SetActive(true);

        for (int i = 0; i < DugmiciDrugaScenaZaGasenja.Length; i++)
        {
            DugmiciDrugaScenaZaGasenja[i].SetActive(true);
        }
        


        Texture2D tex = null;

        if (System.IO.File.Exists(put))
        {
            byte[] fileData = System.IO.File.ReadAllBytes(put); //uzimamo fajl
            tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);//formiranje
            tex.LoadImage(fileData);                            //spajanje ucitanog fajla sa bitmapoom
            int sirina = tex.width;
            int visina = tex.height;

            slika.transform.localScale = new Vector3(6 * odnosShareSlika, 6, 0.1f);
            SlikanaSlika1.mainTexture = tex;
        }











        mozeSlika = true;

        // The argument is not used by UpaliShareEkran.
        UpaliShareEkran("ddd");        //upali share screen

    }



    public void UpaliShareEkran(string nesto)
    {
        // While the share screen is open every sound object except background music is
        // deactivated; closing it reactivates all of them.
        pogasiSveZvukeOsimPotrebnih(true);

        ShareScreenZaSlike.SetActive(true);
    }

    public void UgasiShareEkran(string nesto)
    {
        pogasiSveZvukeOsimPotrebnih(false);

        ShareScreenZaSlike.SetActive(false);
    }

    private void pogasiSveZvukeOsimPotrebnih(bool ugasi)
    {
        // Until Start has run, or with no SoundController, sounds are left as they are.
        if (sviZvuci != null)
        {
            for (int i = 0; i < sviZvuci.Zvuci.Length; i++)
            {
                if (ugasi)
                {
                    if (i != (int)SoundController.sveTeme.BACKGROUND_MUSIC)  //back ground muziku obavezno ostavi da radi
                    {
                        if (sviZvuci.Zvuci[i] != null)
                            sviZvuci.Zvuci[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        if (sviZvuci.Zvuci[i] != null)
                            sviZvuci.Zvuci[i].gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (sviZvuci.Zvuci[i] != null)
                        sviZvuci.Zvuci[i].gameObject.SetActive(true);
                }
            }
        }
    }
}
