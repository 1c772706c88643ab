// Stand-in for UnityEngine.EventSystems (Unity UI): the pointer click that the host's "click"
// command sends to an object's handlers.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
