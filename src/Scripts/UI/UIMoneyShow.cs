/*
 * Shows the game manager's money with a "Money: " prefix every physics step and skips the update
 * when no label is assigned.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIMoneyShow : MonoBehaviour
{
    public TextMeshProUGUI text;

    public void FixedUpdate() {
        if (!text) return;
        text.text = "Money: " + G.Game.gameManager.money.ToString();
    }
}
