using UnityEngine;

public class Fix3dTextCS : MonoBehaviour {
	public string text;
	public bool tashkeel = true; // Enable tashkeel characters
	public bool hinduNumbers = true; // Use hindu numbers, false to use arabic numbers
	// Use this for initialization
	void Start () {
		// Shaping runs once in Start, so later changes to text are not shown.
		gameObject.GetComponent<TextMesh>().text=ArabicSupport.ArabicFixer.Fix(text, tashkeel , hinduNumbers  ) ;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
