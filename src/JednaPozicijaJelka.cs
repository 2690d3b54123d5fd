/*
 * Shows at most one item at a single location point: one of kugleObjekti for category 0, or one of
 * dodaciObjekti for category 1, hiding the other group. DragControllJelka picks the order number
 * and colour; this class maps the order number to an object index and applies the tint through a
 * material property when the shader matches.
 */
using UnityEngine;
using UnityEngine.UI;

public class JednaPozicijaJelka : MonoBehaviour {
    public GameObject[] kugleObjekti;
    public GameObject[] dodaciObjekti;

    // metod koji podesava element na poziciji jelke; kategorija i redni broj -1 sklanjaju sve
    public void PodesiElementNaJelku(int kategorija, int redniBroj, Color boja)
    {
        // Clearing hides the first child and every object in both groups.
        if (kategorija == -1 && redniBroj == -1)
        {
            this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            PodesiKugle(-1, Color.white);
            PodesiDodatak(-1, Color.white);
            return;
        }
        // Any other call shows the first child; a category other than 0 or 1 then changes no
        // object.
        this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        if (kategorija == 0)
        {
            // Order numbers map to balls: 0 and 5–14 go to ball 0, tinted; 1, 2 and 3 go to their
            // own balls, untinted; 4 and 24 up go to 4, tinted; 15–23 go to 5, tinted.
            if (redniBroj == 0 || (redniBroj > 4 && redniBroj < 15))
            {
                PodesiKugle(0, boja);
            } else
            {
                if (redniBroj == 1)
                {
                    PodesiKugle(1, Color.white);
                } else
                {
                    if (redniBroj == 2)
                    {
                        PodesiKugle(2, Color.white);
                    }
                    else
                    {
                        if (redniBroj == 3)
                        {
                            PodesiKugle(3, Color.white);
                        }
                        else
                        {
                            if (redniBroj == 4 || redniBroj > 23)
                            {
                                PodesiKugle(4, boja);
                            }
                            else
                            {
                                if (redniBroj > 14 && redniBroj < 24)
                                {
                                    PodesiKugle(5, boja);
                                }
                            }
                        }
                    }
                }
            }
            PodesiDodatak(-1, Color.white);
        } else
        {
            if (kategorija == 1)
            {
                // Numbers below 20 select dodatak n-1, untinted, so 0 selects -1 and hides them
                // all. Every number of 20 and above shares dodatak 19 and differs only by colour.
                if (redniBroj < 20)
                {
                    PodesiDodatak(redniBroj - 1, Color.white);
                } else
                {
                    PodesiDodatak(19, boja);
                }
                PodesiKugle(-1, Color.white);
            }
        }
    }

    /// <summary>
    /// Enables only index rb and disables the rest; an out-of-range rb hides all of them. The
    /// colour is set only when the material uses the Custom/ZaMaske shader.
    /// </summary>
    private void PodesiKugle(int rb, Color boja)
    {
        for (int i = 0; i < this.kugleObjekti.Length; i++)
        {
            if (i == rb)
            {
                this.kugleObjekti[i].SetActive(true);
                Material material = kugleObjekti[i].GetComponent<Renderer>().material;
                if (material != null && material.shader.name.Equals("Custom/ZaMaske"))
                {
                    material.SetColor("_NewColor", boja);
                }
            } else
            {
                this.kugleObjekti[i].SetActive(false);
            }
        }
    }

    private void PodesiDodatak(int rb, Color boja)
    {
        for (int i = 0; i < this.dodaciObjekti.Length; i++)
        {
            if (i == rb)
            {
                this.dodaciObjekti[i].SetActive(true);
                // papir ima svoj razlicit polozaj u svakom dodatku
                if (rb >= 19)
                {
                    Material material = dodaciObjekti[i].transform.GetChild(0).GetChild(2).GetComponent<Renderer>().material;
                    if (material != null && material.shader.name.Equals("Custom/ZaMaske"))
                    {
                        material.SetColor("_NewColor", boja);
                    }
                }
            }
            else
            {
                this.dodaciObjekti[i].SetActive(false);
            }
        }
    }
}
