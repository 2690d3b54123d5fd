/*
 * Localizes the minigame's text meshes from an XML file in Resources named after the language
 * stored under "jezik", default "Engleski". PromeniJezik picks a font set, then fills each mesh
 * from the XML node its slot in brojkeZaTekstove selects, using the node's scale, and for Arabic
 * reshapes the text afterwards. The Z and X keys cycle through ImenaLok, store the new name and
 * reload the text, so each name must match a resource file.
 */
using System.Globalization;
using System.Xml;
using UnityEngine;

public class XMLWatchOut : MonoBehaviour
{
    public Font specijalniFont;
    public Material specijalniFontMaterijal;
    public Font ObicanFont;
    public Material ObicanFontMaterijal;
    public Font taiFont;
    public Material taiMaterijal;

    /// <summary>
    /// Needs at least as many entries as brojkeZaTekstove, since each index i there fills
    /// Tekstovi[i].
    /// </summary>
    public TextMesh[] Tekstovi;
    private TextAsset aset;
    private int brojPom;
    /// <summary>
    /// Entry i is the child index in the XML for Tekstovi[i], so Tekstovi[4] gets child 16.
    /// </summary>
    private int[] brojkeZaTekstove = new int[] { 0, 1, 2, 3, 16, 17, 18, 15, 68, 27, 54, 70, 71, 28 };

    /// <summary>
    /// The names double as resource file names and as values checked by the font rules.
    /// </summary>
    private string[] ImenaLok = new string[]{
               "Engleski"                        // 0
             , "Francuski"                        // 1
             , "Spanski"                        // 2
             , "Ruski"                        // 3
             , "Portugalski"                    // 4
             , "Nemacki"                        // 5
             , "Arapski"                        // 6
             , "Holandski"                        // 7
             , "Turski"                        // 8
             , "Danski"                        // 9
             , "Italijanski"                    // 10
             , "Vijetnamski"                      // 11
             , "Malezijski"                        // 12
             , "Indonezanski"                    // 13
             , "Tajlandski"                        // 14
             , "Poljski"                        // 15
             , "Srpski"                        // 16
             , "Hrvatski"                        // 17
             , "Kineski"                        // 18
             , "Norveski"                        // 19
             , "Svedski"                        // 20
             , "Japanski"                        // 21
             , "Ceski"                        // 22
             , "Koreanski"                        // 23
             , "Madjarski"                        // 24
             , "Rumunski"                        // 25
     };


    void Update()
    {
        // Z steps forward and X back, wrapping: from index 25 Z goes to 0, and from 0 X goes to
        // 25. brojPom starts at 0 whatever language is stored.
        if (Input.GetKeyUp(KeyCode.Z))
        {
            brojPom++;
            if (brojPom > ImenaLok.Length - 1)
            {
                brojPom = 0;
            }

            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezik();
        }
        else if (Input.GetKeyUp(KeyCode.X))
        {
            brojPom--;
            if (brojPom < 0)
            {
                brojPom = ImenaLok.Length - 1;
            }

            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezik();
        }
    }


    void Start()
    {
        PromeniJezik();
    }

    /// <summary>
    /// Returns false for the six languages that use ObicanFont and true for all others, which use
    /// specijalniFont; Thai is handled before this check.
    /// </summary>
    private bool ProveriJezikZaFont(string trenutni)
    {
        if ((trenutni == "Arapski") || (trenutni == "Japanski") || (trenutni == "Kineski") || (trenutni == "Koreanski") || (trenutni == "Ruski") || (trenutni == "Vijetnamski"))
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public void PromeniJezik()
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        Debug.Log("Jezik je " + jezik);
        float specijalniBroj;
        Vector3 chearThouScals = new Vector3 (1,1,1);

        aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + jezik);
        XmlDocument dokument = new XmlDocument();
        // Without a resolver, no external entities or DTDs are fetched while parsing.
        dokument.XmlResolver = null;
        dokument.LoadXml(aset.ToString());
        // All text nodes are read as children of the document's first node.
        XmlNode node = dokument.FirstChild;

        if (jezik == "Tajlandski")
        {
            PromeniFontZaTai();
        }
        else
        {
            if (ProveriJezikZaFont(jezik))
            {
                VratiSpecijalniFont();
            }
            else
            {
                if(jezik != "Tajlandski")
                {
                    VartiObicanFont();
                }
            }
        }

        for(int i =0; i < brojkeZaTekstove.Length; i ++)
        {
            Tekstovi[i].text = node.ChildNodes[brojkeZaTekstove[i]].InnerText;
            // Each node's first attribute is its uniform scale. float.Parse reads it with the
            // invariant culture, so a dot is always the decimal separator.
            specijalniBroj = float.Parse(node.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
            chearThouScals.x = specijalniBroj;
            chearThouScals.y = specijalniBroj;
            chearThouScals.z = specijalniBroj;
            Tekstovi[i].transform.localScale = chearThouScals;
        }
        // Runs after the texts are set, so it reshapes the newly loaded strings.
        if(jezik == "Arapski")
        {
            SrediArapskiObicni();
        }
        
    }

    /// <summary>
    /// Applies to every mesh in Tekstovi, while the Thai and normal font methods cover only the
    /// first brojkeZaTekstove.Length meshes.
    /// </summary>
    private void VratiSpecijalniFont()
    {
        for (int i = 0; i < Tekstovi.Length; i++)
        {
            Tekstovi[i].font = specijalniFont;
            Tekstovi[i].GetComponent<Renderer>().material = specijalniFontMaterijal;
        }
    }
    private void PromeniFontZaTai()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
        }
    }

    private void VartiObicanFont()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
        }
    }

    /// <summary>
    /// Passes each loaded string through ArabicFixer.Fix, for Arabic only.
    /// </summary>
    private void SrediArapskiObicni()
    {
        for(int i=0;i<brojkeZaTekstove.Length;i++)
        {
            Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
        }
    }
}
