/*
 * Shows the level-up screen that ends the tutorial. On enable it hides the bedroom and shared room
 * objects, passes 100 to IzmeniStanjeCoina, plays two delayed sounds and blocks clicks for four
 * seconds. The first release after that logs the tutorial-finished event and turns on the loader.
 */
using UnityEngine;
using System.Collections;

public class LevelUpEkranTut : MonoBehaviour 
{
    bool mozeKlik;

    public GameObject spavacaSoba;
    public GameObject zajednickoZaSobe;
    public GameObject lodaer;

    Komunikacija kom;
    public SoundController kojiZvuk;

	void OnEnable () 
    {
        spavacaSoba.SetActive(false);
        zajednickoZaSobe.SetActive(false);
        // This runs on every enable, so showing the screen again passes 100 again.
        CoinsDiamondsController.IzmeniStanjeCoina(100);

        if (kom == null && GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
        StartCoroutine("PustiZvuk");

        mozeKlik = false;
        Invoke("OmoguciKlik",4);
	}
    IEnumerator PustiZvuk()
    {
        yield return new WaitForSeconds(0.1f);
        kojiZvuk.PustiZvuk(41);
        yield return new WaitForSeconds(3.2f);
        kojiZvuk.PustiZvuk(37);
    }
    void OmoguciKlik()
    {
        Debug.Log("sad moze");
        mozeKlik = true;
    }
	void Update ()
    {
        if (Input.GetMouseButtonUp(0) && mozeKlik)
        {
            kojiZvuk.PustiZvuk(0);
            if (kom != null)
            {
                kom.LogujFlurryDogadjaj("Tutorijal: ZavrsioTutorijal");
            }
            lodaer.SetActive(true);
        }
	}
}
