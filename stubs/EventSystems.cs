// Stand-in for Unity's event system: only the members the game's scripts call.
namespace UnityEngine.EventSystems;

public class PointerEventData
{
    public Vector2 position;
}

public struct RaycastResult
{
    public GameObject gameObject;
}

public interface IPointerEnterHandler
{
    void OnPointerEnter(PointerEventData eventData);
}

public interface IPointerExitHandler
{
    void OnPointerExit(PointerEventData eventData);
}
