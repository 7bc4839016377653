using UnityEngine.EventSystems;

/// <summary>
/// OnPointerHover handler.
/// Called when the pointer stays over a GameObject for some duration.
/// </summary>
public interface IGvrPointerHoverHandler : IEventSystemHandler {
    /// <summary>
    /// Receives the event system's pointer data on each hover notification.
    /// </summary>
    void OnGvrPointerHover(PointerEventData eventData);
}
