/*
 * Holds scene references for the tutorial's 2D rooms so other scripts can reach them; the Start
 * and Update callbacks do nothing.
 */
using UnityEngine;

public class MutualItems2DRoomsControllerTutorial : MonoBehaviour {

    public static MutualItems2DRoomsControllerTutorial mutualItems2DRoomsControllerTut;

    public GameObject dugmiciEnergije;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Paired per room: each aktivnaSoba object has a matching duggme button field below.
    /// </summary>
    public GameObject aktivnaSobaDnevna;
    public GameObject aktivnaSobaKuhinja;
    public GameObject aktivnaSobaKupatilo;
    public GameObject aktivnaSobaSpavanje;
    public DugmeSoba duggmeDnevna;
    public DugmeSoba duggmeKuhinja;
    public DugmeSoba duggmeKupatilo; 
    public DugmeSoba duggmeSpavaca;
}
