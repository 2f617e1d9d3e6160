// Stand-in for UnityEngine.EventSystems.EventSystem: the scene's input event system; keeps the
// drag threshold in pixels.
namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        public int pixelDragThreshold { get; set; } = 10;
    }
}
