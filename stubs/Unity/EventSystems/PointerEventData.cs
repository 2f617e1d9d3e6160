// Stand-in for UnityEngine.EventSystems.PointerEventData: the pointer state handed to drag
// handlers (screen positions in pixels).
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
    }
}
