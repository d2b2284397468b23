/*
 * Event-system handler interface for receiving a hover callback with the pointer's event data.
 */
using UnityEngine.EventSystems;

public interface IGvrPointerHoverHandler : IEventSystemHandler
{
  void OnGvrPointerHover(PointerEventData eventData);
}
