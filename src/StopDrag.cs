/*
 * Every drag event over this object calls AktivanSlajder(true) on the assigned
 * MiniGamesScreenController; ending the drag does nothing.
 */
using UnityEngine.EventSystems;
using UnityEngine;

public class StopDrag : MonoBehaviour, IDragHandler, IEndDragHandler {

	public MiniGamesScreenController objekat;





	public StopDrag()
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
