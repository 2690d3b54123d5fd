/*
 * Enabling the panel shows either the double-coins screen, if any coins were won, or the end
 * screen; the reward handler doubles the level's coins, saves the extra amount and returns to the
 * end screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuFailedScript : MonoBehaviour
{
    public GameObject krajEkran;
    public GameObject doubleCoinsEkran;
    public GameObject doubleCoinsEkran2;

    private void OnEnable()
    {
        // Any nonzero value, negative included, leads to the double-coins offer.
        if (LevelManager.THIS.CoinsWon != 0)
        {
            krajEkran.SetActive(false);
            doubleCoinsEkran.SetActive(true);
        }
        else if (LevelManager.THIS.CoinsWon == 0)
        {
            doubleCoinsEkran.SetActive(false);
            krajEkran.SetActive(true);
        }
    }

    public void OdgledaoVideoConncet()
    {
        // The coins are doubled first, and then half the new total goes to "brojKoina", so it
        // gains the original amount again: 10 becomes 20 and 10 is added.
        LevelManager.THIS.CoinsWon += LevelManager.THIS.CoinsWon;
        PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + LevelManager.THIS.CoinsWon / 2);
        krajEkran.SetActive(true);
        doubleCoinsEkran.SetActive(false);
        doubleCoinsEkran2.SetActive(false);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
