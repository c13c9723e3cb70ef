/*
 * Shows an ally's name and rounded health, damage and speed, refreshed every physics step.
 */
using TMPro;
using UnityEngine;

public class UnitInfo : MonoBehaviour
{
    public Ally ally;

    public TextMeshProUGUI name;
    public TextMeshProUGUI health;
    public TextMeshProUGUI damage;
    public TextMeshProUGUI speed;


    public void FixedUpdate() {
        UpdateInfo();
    }

    public void UpdateInfo() {
        // With no ally set, the labels keep whatever text they last had.
        if (ally) {
            name.text = ally.allyName;
            // Stats are rounded for display, so 12.6 shows as 13.
            health.text = Mathf.Round(ally.health).ToString();
            damage.text = Mathf.Round(ally.damage).ToString();
            speed.text = Mathf.Round(ally.speed).ToString();
        }
    }

    public void SetAlly(Ally ally) {
        this.ally = ally;
    }

    public void Hide() {
        // Destroys the whole panel, not just this component.
        Destroy(this.gameObject);
    }
}
