/*
 * Holds one wish row's text and order label, and hides the row's edit and delete buttons while it
 * is being edited; SetOrderNumber shows 3 as "3.".
 */
using UnityEngine;
using UnityEngine.UI;

//kontrola svakog itema liste

public class SetWish : MonoBehaviour 
{
	public Text textWish;
	public Text textOrder;
	public GameObject editButton;
	public GameObject deleteButton;
	
	public void SetWishText(string text)
	{
		textWish.text = text;
	}
	
	public string ReturnWishText()
	{
		return textWish.text;
	}
	
	public void StartedEditing()
	{
		editButton.SetActive(false);
		deleteButton.SetActive(false);
	}
	
	public void EditingEnded()
	{
		editButton.SetActive(true);
		deleteButton.SetActive(true);
	}
	
	public void SetOrderNumber(int order)
	{
		textOrder.text = order.ToString()+".";
	}
}
