/*
 * Shows the current wave number as "Wave N", refreshed every physics step.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIWaveShow : MonoBehaviour
{
    public TextMeshProUGUI text;

    public void FixedUpdate() {
        if (!text) return;
        text.text = "Wave " + G.Game.gameManager.wave.ToString();
    }
}
