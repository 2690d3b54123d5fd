/*
 * Wraps a TextMesh label onto two lines when it is longer than MaxCharNoInOneRow characters (19,
 * or 20 when the saved jezik is Spanski); the wrap runs each time the object is enabled. It breaks
 * at the last space at or before that index, or else cuts at the limit and adds a hyphen. Text
 * that already contains a newline is left alone.
 */
using UnityEngine;
using System.Collections;

public class FixTextLevelUpItems : MonoBehaviour 
{   
    bool oncepertext = true;

    int MaxCharNoInOneRow = 19;


    void OnEnable()
    {
        AdjustTextFunct();
    }


    void Update()
    {
    }


    /// <summary>
    /// Runs the same wrap after a 0.2 s delay.
    /// </summary>
    IEnumerator AdjustText()
    {
        yield return new WaitForSeconds(.2f);
        AdjustTextFunct();

      
    }


    public void AdjustTextFunct()
    {
        if (PlayerPrefs.GetString("jezik", "Engleski").Equals("Spanski"))
        {
            MaxCharNoInOneRow = 20;

        }

        bool prebacioProveru = false;
        if (GetComponent<TextMesh>().text.Contains("\n"))
            return;
        char[] arr =   GetComponent<TextMesh>().text.ToCharArray();

        if (arr.Length > MaxCharNoInOneRow)
        {
            // Scans down from the limit, and the flag keeps only the first space found, which is
            // the rightmost one. "Extra large bowl for dog" (24 characters) splits at index 16
            // into "Extra large bowl" and "for dog".
            for (int i = MaxCharNoInOneRow; i > -1; i--)
            {
                if (arr[i].Equals(' ') && !prebacioProveru)
                {
                    prebacioProveru = true;
                  string prviDeo = transform.GetComponent<TextMesh>().text.Substring(0, i);
                  string ostatak = transform.GetComponent<TextMesh>().text.Substring(i + 1);
                  transform.GetComponent<TextMesh>().text = prviDeo + '\n' + ostatak;
               
                }
            }
        }
        // When the first limit+1 characters have no space, the first MaxCharNoInOneRow characters
        // get a hyphen and the rest move to the next line.
        if (!prebacioProveru && arr.Length > MaxCharNoInOneRow)
        {
            string prviDeo = transform.GetComponent<TextMesh>().text.Substring(0, MaxCharNoInOneRow);
            string ostatak = transform.GetComponent<TextMesh>().text.Substring(MaxCharNoInOneRow);
            transform.GetComponent<TextMesh>().text = prviDeo + "-" + '\n' + ostatak;

        }
    }
}
