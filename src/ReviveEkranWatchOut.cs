/*
 * Drives one of two revive screens shown after death, the first or the second as set by prviEkran.
 * Taps count only when press and release land on the same object: "NoDugme" declines and
 * "YesDugme" asks Komunikacija to play a video ad. Escape acts like "NoDugme" unless an ad is
 * showing. On declining, ReviveDialog.DaLiJeKraj decides whether the run ends now through
 * KontrolaWatchOut.PoginuoSigurno or whether missingBonus is shown in place of this screen.
 */
using System;
using UnityEngine;

public class ReviveEkranWatchOut : MonoBehaviour
{
    [Header("Prvi Ekran")]
    public bool prviEkran = false;

    /// <summary>
    /// Name of the object under the last press, compared with the release target to confirm a
    /// click.
    /// </summary>
    private string rez2dKamera = string.Empty;

    public GameObject missingBonus;

    [Header("Drugi Ekran")]
    public TextMesh brojKoinaBonus;
    

    

    [Header("Zajednicko")]
    public Camera HudCamera;
    public KontrolaWatchOut kontrola;
    string pom = string.Empty;

    /// <summary>
    /// The second screen registers itself with the controller and shows twice the coins won, so 7
    /// coins read "+14"; both screens start the frost effect on the HUD camera.
    /// </summary>
    void OnEnable()
    {
        if (!prviEkran)
        {
            kontrola.revivveEkran = gameObject;
            brojKoinaBonus.text = "+" + (ReviveDialog.brojOsvojenihnovcica * 2).ToString();
        }
        HudCamera.GetComponent<FrostAnimation>().PrikaziFrost();
    }

    void OnDisable()
    {

    }



    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // When the Chartboost flag is set, Escape only asks Komunikacija to dismiss the ad.
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                if (ReviveDialog.DaLiJeKraj(prviEkran))
                {
                    kontrola.PoginuoSigurno();
                }
                else
                {
                    missingBonus.SetActive(true);
                    gameObject.SetActive(false);
                }
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            if (rez2dKamera.Contains("Dugme"))
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }

        }
        if (Input.GetMouseButtonUp(0))
        {
            string hitTap = RaycastFunct2DCamera(Input.mousePosition);
            // The release animation follows the press target whether or not the release lands on
            // the same object.
            if (rez2dKamera.Contains("Dugme"))
            {
                AnimacijaDugmeta(rez2dKamera, 1);
            }

            if (rez2dKamera == hitTap)
            {
                KlikNa2DObjekat(hitTap);
            }
        }






    }

    /// <summary>
    /// "NoDugme" follows the same end-or-bonus choice as Escape.
    /// </summary>
    private void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "NoDugme")
        {
            if (ReviveDialog.DaLiJeKraj(prviEkran))
            {
                kontrola.PoginuoSigurno();
            }
            else
            {
                missingBonus.SetActive(true);
                gameObject.SetActive(false);
            }
        }
        if (imeObjekta == "YesDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "minigames");
            }
        }
    }

    /// <summary>
    /// On press it remembers the button and sets its pressed flag; on release it clears the flag on
    /// that same button.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }
    /// <summary>
    /// Casts from HudCamera, not the main camera, up to 30 units, returning the hit object's name
    /// or an empty string.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
