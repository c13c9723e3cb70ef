/*
 * Holds the run's counters and registers itself as G.Game.gameManager in Awake.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public int enemyCount;
    public int mana;
    public int money;
    public int currentUnits;
    public int maxUnits;
    public int wave;

    public void Awake() {
        G.Game.gameManager = this;
    }
}
