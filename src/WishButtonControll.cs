/*
 * Sends the parent row's name, which is its 1-based position, to the delete or edit handler on
 * WishListControll.
 */
using UnityEngine;
using UnityEngine.UI;

public class WishButtonControll : MonoBehaviour 
{
	public void Delete()
	{
		GameObject.Find("WishListControll").SendMessage("DeleteWishClicked", transform.parent.name);
	}
	
	public void Edit()
	{
		GameObject.Find("WishListControll").SendMessage("EditWishClicked", transform.parent.name);
	}
}
