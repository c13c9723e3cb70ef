// Stand-in for Unity's UI: only the members the game's scripts call.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI;

public class Image : MonoBehaviour
{
    public Color32 color;
}

public class HorizontalLayoutGroup : MonoBehaviour
{
    public bool reverseArrangement;
}

public static class LayoutRebuilder
{
    /// <summary>
    /// Does nothing in this stub; Unity's version recomputes the layout under the given root
    /// immediately.
    /// </summary>
    public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
}

public class GraphicRaycaster : MonoBehaviour
{
    public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList) {
        Collect(transform, eventData.position, resultAppendList);
    }

    static void Collect(Transform parent, Vector2 position, List<RaycastResult> hits) {
        for (int i = parent.childCount - 1; i >= 0; i--) {
            Transform child = parent.GetChild(i);
            if (!child.gameObject) continue;
            Collect(child, position, hits);
            if (child is RectTransform r && r.rect.Contains(new(position.x - r.position.x, position.y - r.position.y)))
                hits.Add(new RaycastResult { gameObject = child.gameObject });
        }
    }
}
