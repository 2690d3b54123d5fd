// Stand-in for UnityEngine.EventSystems' EventSystem, PointerEventData, IDragHandler and
// IEndDragHandler (Unity's UI package): no pointer events are sent by the engine; a test may call
// OnDrag / OnEndDrag itself with a PointerEventData.
namespace UnityEngine.EventSystems {
	public class EventSystem : Behaviour {
	}

	public class PointerEventData {
	}

	public interface IDragHandler {
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler {
		void OnEndDrag(PointerEventData eventData);
	}
}
