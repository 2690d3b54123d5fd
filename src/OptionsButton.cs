/*
 * Drives the options menu's slide animation and shows the record button according to a static
 * flag. Passing true toggles between playing the clip forward and in reverse; passing false resets
 * to idle.
 */
using UnityEngine;

public class OptionsButton : MonoBehaviour 
{
	public GameObject dugmeSnimanje;
	public GameObject OptionsDugme;

	private bool spusteneOptions = false;


    /// <summary>
    /// The Animation sits on OptionsDugme's first child's first child.
    /// </summary>
    public void OtvoriZatvoriOptionsDugme(bool arg)
    {
		OptionsDugme.SetActive (true);

		Animation animac1 = OptionsDugme.transform.GetChild(0).GetChild(0).GetComponent<Animation>();

		if (arg)
        {
			if (spusteneOptions == false)
            {
				spusteneOptions = true;
				animac1["optionsDugme"].speed = 1;
				animac1.Play ("optionsDugme");
			}
			else 
			{
				// Closing plays the same clip backward, starting from its end (normalizedTime 1).
				spusteneOptions = false;
				animac1["optionsDugme"].speed = -1;
				animac1["optionsDugme"].normalizedTime = 1f;
				animac1.Play ("optionsDugme");

			}
        }

        else
        {
            // Forces the closed state without toggling.
            spusteneOptions = false;
			animac1.Play("optionsDugmeIdle");

        }
    }



	public void PodesiDugmeSnimanje()
	{
		if (Komunikacija.aktivnoDugmeZaSnimanje) {
			dugmeSnimanje.SetActive (true);
		} else {
			dugmeSnimanje.SetActive (false);
		}
		
	}

	public bool getOptionsButtonState()
    {
		return spusteneOptions;
	}


    /// <summary>
    /// Re-reads Komunikacija.aktivnoDugmeZaSnimanje each time the object is enabled.
    /// </summary>
    void OnEnable()
    {
        PodesiDugmeSnimanje();
    }
}
