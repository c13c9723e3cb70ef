/*
 * Registers this canvas's GraphicRaycaster, without duplicates, in the shared list that Utils
 * raycasts through.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CanvasOverlayPatch : MonoBehaviour
{
    public void Start() {
        if (!G.Utils.canvasesGraphicRaycasters.Contains(GetComponent<GraphicRaycaster>()))
            G.Utils.canvasesGraphicRaycasters.Add(GetComponent<GraphicRaycaster>());
    }
}
