/*
 * Every drag event over this object calls AktivanSlajder(true) on the assigned ShopZaCoinsEkran;
 * ending the drag does nothing.
 */
using UnityEngine.EventSystems;
using UnityEngine;

public class StopDragShop : MonoBehaviour, IDragHandler, IEndDragHandler {

	public ShopZaCoinsEkran objekat;





	public StopDragShop()
	{
	}

	public void OnDrag(PointerEventData data)
	{
		this.objekat.AktivanSlajder(true);
	}

	public void OnEndDrag(PointerEventData data)
	{
	}
}
