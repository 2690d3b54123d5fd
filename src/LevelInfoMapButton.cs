/*
 * Switches a level map button between four looks by toggling and tinting fixed children of its own
 * hierarchy, and writes the level label. Each Set*Button method sets the same five things: which
 * of the two TextMesh objects under child 2 is shown, the tint of the first of them, the tint of
 * the SpriteRenderer at child 0/0, and whether children 1 and 4 under child 0 are on. The child
 * indices are fixed, so the prefab hierarchy must keep this order.
 */
using UnityEngine;

public class LevelInfoMapButton : MonoBehaviour 
{

	/// <summary>
	/// White sprite tints, the first at half alpha and the second opaque.
	/// </summary>
	private Color providna=new Color(1,1,1,0.5f);
	private Color obicna=new Color(1,1,1,1);
	
	/// <summary>
	/// Black text tints, half alpha and opaque, applied to the first TextMesh under child 2.
	/// </summary>
	private Color providnaText=new Color(0,0,0,0.5f);
	private Color obicnaText=new Color(0,0,0,1);
	
	public void SetActiveButton()
	{
		transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
		transform.GetChild(2).GetChild(1).gameObject.SetActive(true);
		
		transform.GetChild(2).GetChild(0).GetComponent<TextMesh>().color=obicnaText;
		
		transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color=obicna;
		
		transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
		transform.GetChild(0).GetChild(4).gameObject.SetActive(false);
	}
	
	public void SetInactiveButton()
	{	
		transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
		transform.GetChild(2).GetChild(1).gameObject.SetActive(false);
		
		transform.GetChild(2).GetChild(0).GetComponent<TextMesh>().color=providnaText;
		
		transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color=providna;
		
		transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
		transform.GetChild(0).GetChild(4).gameObject.SetActive(false);
	}
	
	public void SetCurrentButton()
	{
		transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
		transform.GetChild(2).GetChild(1).gameObject.SetActive(true);
		
		transform.GetChild(2).GetChild(0).GetComponent<TextMesh>().color=obicnaText;
		
		transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color=obicna;
		
		transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
		transform.GetChild(0).GetChild(4).gameObject.SetActive(true);
	}
	
	public void SetClickedInactiveButton()
	{
		transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
		transform.GetChild(2).GetChild(1).gameObject.SetActive(false);
		
		transform.GetChild(2).GetChild(0).GetComponent<TextMesh>().color=obicnaText;
		transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color=obicna;
		
		transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
		transform.GetChild(0).GetChild(4).gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Writes both TextMesh labels under child 2, so the text is right whichever one the current
	/// state shows.
	/// </summary>
	public void SetLevelText(string s)
	{
		transform.GetChild(2).GetChild(0).GetComponent<TextMesh>().text=s;
		transform.GetChild(2).GetChild(1).GetComponent<TextMesh>().text=s;
	}
	
}
