/*
 * Shows the current and maximum unit counts in one label, for example "(3/10)".
 */
using TMPro;
using UnityEngine;

public class UIUnitCount : MonoBehaviour
{
    public TextMeshProUGUI text;

    public void Start() {
        // This takes the text component on the same object and replaces any label assigned in the
        // inspector.
        text = GetComponent<TextMeshProUGUI>();
    }

    public void FixedUpdate() {
        text.text = $"Миньоны ({G.Game.gameManager.currentUnits}/{G.Game.gameManager.maxUnits})";
    }
}
