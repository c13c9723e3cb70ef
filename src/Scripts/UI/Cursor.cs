/*
 * Makes this object follow the mouse and arranges hover info windows around it in two rows under a
 * horizontal layout group. Each frame the screen is split into a 3×3 grid by mouse position, a
 * target pivot is picked for that cell, and the current pivot eases toward it. The windows are
 * then offset by half their size times the pivot. Awake publishes the instance as G.Game.cursor so
 * hover scripts can add and clear windows.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

public class Cursor : MonoBehaviour
{
    Camera cam;
    public RectTransform windows;
    public Vector2 windowsPivot;
    public HorizontalLayoutGroup hlg;
    public Transform windowLine1;
    public Transform windowLine2;

    [Header("Attachments")]
    public Dictionary<G.GameTerm,GameObject> additionalInfoBox;

    public void Awake() {
        G.Game.cursor = this;
    }

    public void Start() {
        cam = Camera.main;
    }

    public void Update() {
        // The cast to Vector2 sets z to zero, which keeps the cursor in the 2D plane instead of at
        // the camera's depth.
        transform.position = (Vector2) cam.ScreenToWorldPoint(Mouse.current.position.ReadValue());

        PlaceWindow();
        ApplyWindowsPivot();
    }

    public void PlaceWindow() {
        Vector3 pos = Mouse.current.position.ReadValue();

        // In the right third of the screen the row order flips, so the windows stack away from the
        // screen edge.
        hlg.reverseArrangement = pos.x > Screen.width / 3 * 2;
        

        // These thresholds use integer division: a width of 1000 gives 333 and 666. The centre
        // cell pushes the windows right and down.
        if (pos.y < Screen.height / 3 * 2 && pos.y > Screen.height / 3 && pos.x < Screen.width / 3 * 2 && pos.x > Screen.width / 3) {
            SetWindowPivot(1, -1);
            return;
        }

        // The x target is 1 in the left third, 0 in the middle third and -1 in the right third,
        // which moves the windows toward the screen centre.
        if (pos.x < Screen.width / 3) SetWindowPivot(x: 1);
        else if (pos.x < Screen.width / 3 * 2) SetWindowPivot(x: 0);
        else SetWindowPivot(x: -1);

        if (pos.y < Screen.height / 3) SetWindowPivot(y: 1);
        else if (pos.y < Screen.height / 3 * 2) SetWindowPivot(y: 0);
        else SetWindowPivot(y: -1);
    }

    /// <summary>
    /// A null axis keeps its current value. Each call moves the pivot 10·deltaTime of the way to
    /// the target, about 17% per frame at 60 fps.
    /// </summary>
    public void SetWindowPivot(float? x = null, float? y = null) {
        if (x != null)
            windowsPivot = new Vector2(Mathf.Lerp(windowsPivot.x, x.Value, 10f * Time.deltaTime), windowsPivot.y);
        if (y != null)
            windowsPivot = new Vector2(windowsPivot.x, Mathf.Lerp(windowsPivot.y, y.Value, 10f * Time.deltaTime));
    }

    public void ApplyWindowsPivot() {
        // A pivot of (1, -1) on a 400×200 rect places the windows at (200, -100).
        windows.localPosition = new Vector2(windows.rect.width * windowsPivot.x / 2f, windows.localPosition.y);
        windows.localPosition = new Vector2(windows.localPosition.x, windows.rect.height * windowsPivot.y / 2f);
    }

    public void AddWindow(GameObject window, bool pushToLine2 = false) {
        Transform windowLine = windowLine1;
        if (pushToLine2) windowLine = windowLine2;

        // Passing false keeps the window's own local layout values instead of preserving its world
        // position.
        window.transform.SetParent(windowLine, false);

        LayoutRebuild(window);
    }

    public void ClearWindows() {
        // Destroy is deferred to the end of the frame, so childCount stays fixed and indexing
        // through the children works.
        for (int i = 0; i < windowLine1.childCount; i++) {
            Destroy(windowLine1.GetChild(i).gameObject);
        }
        for (int i = 0; i < windowLine2.childCount; i++) {
            Destroy(windowLine2.GetChild(i).gameObject);
        }

        LayoutRebuild();
    }

    public void LayoutRebuild(GameObject go = null) {
        // The inner rows are rebuilt before the outer group, so the parent lays out using their
        // updated sizes.
        LayoutRebuilder.ForceRebuildLayoutImmediate(windowLine1.gameObject.GetComponent<RectTransform>());
        LayoutRebuilder.ForceRebuildLayoutImmediate(windowLine2.gameObject.GetComponent<RectTransform>());
        LayoutRebuilder.ForceRebuildLayoutImmediate(hlg.gameObject.GetComponent<RectTransform>());
        if (go && go.GetComponent<RectTransform>())
            LayoutRebuilder.ForceRebuildLayoutImmediate(go.GetComponent<RectTransform>());
    }
}
