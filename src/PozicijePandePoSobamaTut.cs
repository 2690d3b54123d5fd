/*
 * Holds inspector references to materials, colors and object arrays grouped by room, and on Start
 * calls one setup method per room, styling first and bedroom last. Each setup method has an empty
 * body, so Start leaves every referenced material and object as it was assigned.
 */
using UnityEngine;

public class PozicijePandePoSobamaTut : MonoBehaviour 
{
    public Material ZidMat;
    public Material PodoviMat;

    public Material TepihMat;
    // Dnevna Soba Posto Font

    public GameObject[] konzoleGamesDnevna;
    public GameObject[] konzoleVezbanjeDnevna;
    public GameObject[] dodaciZaZidove;

    // Stajling Soba
    public GameObject[] naocareObjekti;
    public GameObject[] kapeObjekti;
    public GameObject[] odelaObjekti;

    // Kacenje Odela
    public Material skinMaterijal;
    public Material okoMaterijal;

    // Kuhinja
    public GameObject[] frizideri;
    public GameObject[] prozori;

    public Material zidKuhinja;
    public Material stoKuhinja;

    // ogledalo 
    public Color[] bojeOgledala;
    public  Material OgledaloRam;

    // Kupatilo 
    public Material ZidKupatiloMat;
    public Material PodKupatiloMat;
    public Material ZidPlociceKupatiloMat;
    public Material TepihKupatiloMat;
    public Material ZavesaKupatiloMat;

    public Material StakloZidMat;

    // SPAVACA SOBA 

    
    public GameObject[] Lampe;
    public GameObject[] Kreveti;
    public Material ZidSpavacaMat;
    public Material PosteljinaSpavacaMat;


    /// <summary>
    /// Start runs once, before the first Update, so these calls do not repeat when the object is
    /// disabled and enabled again.
    /// </summary>
    void Start()
    {
        PodesiStajling();
        PodesiDnevnuSobu();
        PodesiKuhinjuSobu();
        PodesiKupatiloSobu();
        PodesiSpavacuSobu();
	}

    void PodesiSpavacuSobu()
    {
    }
    void PodesiKupatiloSobu()
    {
    }

    void PodesiKuhinjuSobu()
    {
    }

    
    void PodesiStajling()
    {
    }

    void PodesiDnevnuSobu()
    {
    }
}
