using UnityEngine;
using System.Security;

public class TextMeshGroupLocalization_Subscribe : MonoBehaviour {

    /// <summary>
    /// This group's only data is the array of XmlTextMeshElement entries.
    /// </summary>
    public XmlParserController.XmlTextMeshElement [] textMeshArray;



	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
