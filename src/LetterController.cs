/*
 * Fills the letter input field with text saved under predefinedLetterText, or a default greeting.
 */
using UnityEngine;
using System.Text;

public class LetterController : MonoBehaviour {
	public UnityEngine.UI.InputField textPoruke;
	void Start()
	{
		string textPorukePocetni = PlayerPrefs.GetString("predefinedLetterText","Dear Santa,\n" );
		textPoruke.text = textPorukePocetni;
	}


	public void KliknuoSend()
	{
	}


}
