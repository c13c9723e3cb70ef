/*
 * Shows the game manager's enemy count, refreshed every physics step.
 */
using TMPro;
using UnityEngine;

public class UIEnemyCount : MonoBehaviour
{
    public TextMeshProUGUI text;

    public void FixedUpdate() {
        if (!text) return;
        text.text = G.Game.gameManager.enemyCount.ToString();
    }
}
