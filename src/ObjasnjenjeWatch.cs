/*
 * Steps through a short tutorial, one panel per tap release: Sredina, then Desno, then Levo, then
 * Tap, and then it activates Kontrola and disables itself. Once finished it stores "tutWatch", so
 * later starts skip straight to the last Tap panel.
 */
using UnityEngine;

public class ObjasnjenjeWatch : MonoBehaviour
{
    public GameObject Levo, Desno, Sredina, Kontrola, Tap;
    int stanje;

    // Use this for initialization
    void Start()
    {
        // Sets gravity for the whole scene, not just this object.
        Physics.gravity = new Vector3(0, -20, 0);
        if (PlayerPrefs.HasKey("tutWatch"))
        {
            Sredina.SetActive(false);
            Tap.SetActive(true);
            stanje = 3;
        }
    }

    // Update is called once per frame
    void Update()
    {

        // Only one branch runs per release, since stanje is checked before it is incremented at
        // the end.
        if (Input.GetMouseButtonUp(0))
        {
            if (stanje == 0)
            {
                Sredina.SetActive(false);
                Desno.SetActive(true);
            }
            if (stanje == 1)
            {
                Desno.SetActive(false);
                Levo.SetActive(true);
            }
            if (stanje == 2)
            {
                Levo.SetActive(false);
                Tap.SetActive(true);
            }
            if (stanje == 3)
            {
                Tap.SetActive(false);
                Kontrola.SetActive(true);
                gameObject.SetActive(false);
                PlayerPrefs.SetString("tutWatch", "aa");
            }
            stanje++;
        }
    }
}
