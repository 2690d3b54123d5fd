/*
 * Shows one look of a task button by enabling one child: child 3 when selected, child 0 when
 * inactive, child 1 when finished. The other two of these children are disabled. Any other value
 * leaves all children as they are, and child 2 is never changed.
 */
using UnityEngine;

public class DugmeZadatak : MonoBehaviour
{
    public void SetujAktivnoStanje(int stanje)
    {
        //stanje 1 == selektirano
        //stanje 2 == neaktivno
        //stanje 3 == zavrseno

        if (stanje == 1)
        {
            transform.GetChild(3).gameObject.SetActive(true);
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
        }
        else if (stanje == 2)
        {
            transform.GetChild(3).gameObject.SetActive(false);
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
        }
        else if (stanje == 3)
        {
            transform.GetChild(3).gameObject.SetActive(false);
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(true);
        }
    }
}
