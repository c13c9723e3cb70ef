/*
 * Shows the game manager's mana with a "Mana: " prefix, refreshed every physics step.
 */
using TMPro;
using UnityEngine;

public class UIManaShow : MonoBehaviour
{
    public TextMeshProUGUI text;

    public void FixedUpdate() {
        if (!text) return;
        text.text = "Mana: " + G.Game.gameManager.mana.ToString();
    }
}
