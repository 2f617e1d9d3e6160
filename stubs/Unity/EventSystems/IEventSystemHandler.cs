// Stand-in for the drag handler interfaces of UnityEngine.EventSystems (markers here: no event
// system sends drags, so they declare no methods).
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }

    public interface IBeginDragHandler : IEventSystemHandler
    {
    }

    public interface IDragHandler : IEventSystemHandler
    {
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
    }
}
