using UnityEngine;
using System.Collections;

/// <summary>
/// napravi screenShot i sacuvaj ga u galeriju.
/// </summary>
public class ScreenShotKontroler : MonoBehaviour {

    public static ScreenShotKontroler screenShotKontroler = null;


    private string putanja;                                 //promenljiva koje cuva putanju
    public static float odnosShareSlika = 0; //proverava odnos slike koja kaze koliko odnos sirina prema visini  //ekrana u promenljivu

    /// <summary>
    /// Guards against a second capture starting before the first finishes; it is set back to true
    /// only at the end of ScreenShot.
    /// </summary>
    private bool mozeSlika = true;              //Koristi se za rate mouse up u koje cesto se desava dupla slika



    void Start()
    {
        // The capture folder must exist before any screenshot is written into it.
        if (!System.IO.Directory.Exists(Application.persistentDataPath + "/MyTalkingPanda"))
        {
            System.IO.Directory.CreateDirectory((Application.persistentDataPath + "/MyTalkingPanda"));
        }

    }



    public void Slikaj(){

        if (mozeSlika)
        {
            mozeSlika = false;
            StartCoroutine("ScreenShot");

            //Misije rtelated kod za misiju47
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak((int) MisijeGlavnaKontrola.RedniBroj_Misije.P1Z8_fotografisanje_3_pande, 1, (int) MisijeGlavnaKontrola.VrstaMisije.ZA_POLICU_RADITE_1);
        }
    }



    public void PodesiScaleSlike()
    {
        // Width over height; on a 1920 x 1080 screen the ratio is about 1.78, so the share image
        // becomes about 10.7 by 6.
        odnosShareSlika = (float)Screen.width / (float)Screen.height;

        ShareScreenController.shareScreenController.slika1.transform.localScale = new Vector3(6 * odnosShareSlika, 6, 0.1f);           
    }


    /// <summary>
    /// morao sam ovako zbog akviziciju....da malo sacekam 0.1s jer bih u slucaju upaljene pande kod Princeza dobijao drugu sliku a ne good job:b
    /// </summary>

    public void SlikajIzDijalogaPrazneGalerije()
    {
        // Restarting the coroutine means repeated calls within 0.1 s produce one capture, not
        // several.
        StopCoroutine("SlikajIzDijalogaPrazneGalerijeKorutina");
        StartCoroutine("SlikajIzDijalogaPrazneGalerijeKorutina");
    }






    private IEnumerator SlikajIzDijalogaPrazneGalerijeKorutina()
    {
        yield return new WaitForSeconds(0.1f);
        Debug.Log("IEnumerator SlikajIzDijalogaPrazneGalerijeKorutina()");
        Slikaj();
    }




    //Koroutina za ScreenShot

    private IEnumerator ScreenShot()
    {
        odnosShareSlika = (float)Screen.width / (float)Screen.height;

        // Waits for the frame to finish rendering before changing what is visible.
        yield return new WaitForEndOfFrame();
        int brojka;

        // brojka is the last photo number; the next capture uses one more.
        if (PlayerPrefs.HasKey("brojka")) brojka = PlayerPrefs.GetInt("brojka");
        else brojka = 0;

        brojka++;



        // Shared room UI and every room's flagged buttons are hidden so they do not appear in the
        // photo, and are shown again below.
        Scene2dController.scene2DController.HudCamera.gameObject.SetActive(true);
        Scene2dController.scene2DController.zajednickoZaSobe.SetActive(false);

        //gasenje svih dugmica za vremne printscreen
        //dnevna soba
        for (int i = 0; i < LivingRoom2DController.livingRoom2DController.dugmiciZaGasenjePriscreenShootu.Length; i++)
        {
            LivingRoom2DController.livingRoom2DController.dugmiciZaGasenjePriscreenShootu[i].SetActive(false);
        }

        //kuhinja
        for (int i = 0; i < KitchenRoom2DController.kitchenRoom2DController.dugmiciZaGasenjePriscreenShootu.Length; i++)
        {
            KitchenRoom2DController.kitchenRoom2DController.dugmiciZaGasenjePriscreenShootu[i].SetActive(false);
        }

        //spavaca
        for (int i = 0; i < BedRoom2DController.bedRoom2DController.dugmiciZaGasenjePriscreenShootu.Length; i++)
        {
            BedRoom2DController.bedRoom2DController.dugmiciZaGasenjePriscreenShootu[i].SetActive(false);
        }

        //kupatilo
        for (int i = 0; i < BathRoom2DController.bathRoom2DController.dugmiciZaGasenjePriscreenShootu.Length; i++)
        {
            BathRoom2DController.bathRoom2DController.dugmiciZaGasenjePriscreenShootu[i].SetActive(false);
        }






        //id aukteni za ime fajla sa brojem za take screen shoot da ne bi se pogazili podaci sa trenutnim screenShotom
        while (System.IO.File.Exists(Application.persistentDataPath + "/MyTalkingPanda/Photo0" + brojka.ToString() + ".png"))
        {
            brojka++;
        }

        // Galerija opens the file with this number, so it must be saved before the capture.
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
        float pocetakCekanja = Time.realtimeSinceStartup;
        while (!System.IO.File.Exists(putanja) && Time.realtimeSinceStartup - pocetakCekanja < 5f)
        {
            yield return null;
            yield return null;
        }
        // Extra pause after the file appears, before it is read back.
        yield return new WaitForSeconds(0.3f);


        //salje JavaScriptu ime putanje slike da bi je sacuvao u galeriju


        string put = string.Empty;
        put = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + brojka.ToString() + ".png";
       
        // tell the web javascript to save picture
        if (GameObject.Find("Komunikacija") != null){
            // Looked up by name; when no object named Komunikacija exists, the gallery update is
            // skipped.
            GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju", put);
        }






        Scene2dController.scene2DController.HudCamera.gameObject.SetActive(true);
        Scene2dController.scene2DController.zajednickoZaSobe.SetActive(true);

        //ponovno paljenje svih dugmica posle printscreen
        //dnevna soba
        for (int i = 0; i < LivingRoom2DController.livingRoom2DController.dugmiciZaGasenjePriscreenShootu.Length; i++)
        {
            LivingRoom2DController.livingRoom2DController.dugmiciZaGasenjePriscreenShootu[i].SetActive(true);
        }

        //kuhinja
        for (int i = 0; i < KitchenRoom2DController.kitchenRoom2DController.dugmiciZaGasenjePriscreenShootu.Length; i++)
        {
            KitchenRoom2DController.kitchenRoom2DController.dugmiciZaGasenjePriscreenShootu[i].SetActive(true);
        }

        //spavaca
        for (int i = 0; i < BedRoom2DController.bedRoom2DController.dugmiciZaGasenjePriscreenShootu.Length; i++)
        {
            BedRoom2DController.bedRoom2DController.dugmiciZaGasenjePriscreenShootu[i].SetActive(true);
        }

        //kupatilo
        for (int i = 0; i < BathRoom2DController.bathRoom2DController.dugmiciZaGasenjePriscreenShootu.Length; i++)
        {
            BathRoom2DController.bathRoom2DController.dugmiciZaGasenjePriscreenShootu[i].SetActive(true);
        }



        Texture2D tex = null;

        // The new photo is loaded into the share material so the share screen shows it straight
        // away.
        if (System.IO.File.Exists(put))
        {
            byte[] fileData = System.IO.File.ReadAllBytes(put); //uzimamo fajl
            tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);//formiranje
            tex.LoadImage(fileData);                            //spajanje ucitanog fajla sa bitmapoom
            int sirina = tex.width;
            int visina = tex.height;
            ShareScreenController.shareScreenController.slika1.transform.localScale = new Vector3(6 * odnosShareSlika, 6, 0.1f);           
            ShareScreenController.shareScreenController.matGlavni1.mainTexture = tex;
        }











        mozeSlika = true;


        // A capture that never wrote its file opens no share screen.
        if (System.IO.File.Exists(put))
            ScreenFlowController.screenFlowController.UpaliShare();     //upali share screen       

    }



    /// <summary>
    /// Opens the share screen on the latest photo, or the empty gallery dialog when nothing has
    /// been numbered yet.
    /// </summary>
    public void Galerija()
    {
        int brojka;

        if (PlayerPrefs.HasKey("brojka")) brojka = PlayerPrefs.GetInt("brojka");
        else brojka = 0;




        // A counter above zero does not mean the file exists; if it is missing, nothing is shown.
        if (brojka != 0)
        {

            // Sets odnosShareSlika from the current screen, since it may not have been set by a
            // capture in this session.
            PodesiScaleSlike();

            Texture2D tex = null;
            byte[] fileData;          //uzimamo fajl iz folder i pakujemo u fileData
            
            string slikica =Application.persistentDataPath + "/MyTalkingPanda/Photo0" + brojka.ToString() + ".png";


            if (System.IO.File.Exists(slikica))
            {
                fileData = System.IO.File.ReadAllBytes(slikica); //uzimamo fajl
                tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);//formiranje
                tex.LoadImage(fileData);                            //spajanje ucitanog fajla sa bitmapoom
                int sirina = tex.width;
                int visina = tex.height;

                ShareScreenController.shareScreenController.slika1.transform.localScale = new Vector3(6 * odnosShareSlika, 6, 0.1f);
                ShareScreenController.shareScreenController.matGlavni1.mainTexture = tex;

                ScreenFlowController.screenFlowController.UpaliShare();     //upali share screen
            }

        }
        else
        {
            ScreenFlowController.screenFlowController.UpaliPraznaGalerijaDijalog();   //uradi appear od dijaloga
        }


    }


}
