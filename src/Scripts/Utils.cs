/*
 * Provides a stat modifier record and pointer hover checks that raycast through every registered
 * canvas.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// The additive fields default to 0 and the multipliers to 1, so an untouched modifier leaves stats
/// unchanged.
/// </summary>
public class StatModifier
{
    public float receivingDamageAdd;
    public float speedAdd;
    public float damageAdd;
    
    public float receivingDamageMult = 1f;
    public float speedMult = 1f;
    public float damageMult = 1f;
}

public class Utils
{
    public List<GraphicRaycaster> canvasesGraphicRaycasters = new();

    public bool OnPointerEnterCheck(GameObject go, PointerEventData eventData) {
        GameObject top = GetTopObject(eventData);
        // The check passes when nothing is hit or when the top hit is go or one of its children,
        // because IsChildOf counts the object itself.
        return !top || top.transform.IsChildOf(go.transform);
    }

    public bool OnPointerExitCheck(GameObject go, PointerEventData eventData) {
        GameObject top = GetTopObject(eventData);
        // Moving onto a child of go does not count as leaving it. The check passes only when the
        // pointer is over nothing or over something outside go.
        return !top || !top.transform.IsChildOf(go.transform);
    }

    GameObject GetTopObject(PointerEventData eventData) {
        List<RaycastResult> results = new();
        // Hits from all raycasters are appended to one list without re-sorting, so results[0] is
        // the first hit of the earliest registered raycaster that hits anything.
        foreach (var raycaster in canvasesGraphicRaycasters) raycaster.Raycast(eventData, results);
        return results.Count > 0 ? results[0].gameObject : null;
    }
}
