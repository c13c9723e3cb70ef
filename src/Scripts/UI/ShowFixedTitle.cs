/*
 * Shows a title box at the cursor while the pointer is over this object and clears it on exit. It
 * relies on G.Game.cursor being set by Cursor.Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShowFixedTitle : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject titleBox;
    public string text;

    public void OnPointerEnter(PointerEventData eventData) {
        // The check confirms that the topmost UI hit is this object or one of its children.
        if (!G.Utils.OnPointerEnterCheck(gameObject,eventData)) return;

        // Clearing first ensures only this title is shown.
        G.Game.cursor.ClearWindows();
        GameObject toAdd = Instantiate(titleBox);
        toAdd.GetComponent<TitleBox>().SetTitle(text);

        G.Game.cursor.AddWindow(toAdd);
    }

    public void OnPointerExit(PointerEventData eventData) {
        if (!G.Utils.OnPointerExitCheck(gameObject,eventData)) return;

        G.Game.cursor.ClearWindows();
    }
}
