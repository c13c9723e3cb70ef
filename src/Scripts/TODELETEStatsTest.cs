/*
 * Maps speed above 100 to a walk speed that rises from min toward max, with diminishing returns.
 */
using UnityEngine;

public class TODELETEStatsTest : MonoBehaviour
{
    public float speed;
    public float minWalkSpeed;
    public float maxWalkSpeed;

    [Header("------------")]
    public float walkSpeedAlly;
    public float walkSpeedEnemy;
    
    public void Update() {
        float x = Mathf.Clamp(speed - 100, 0, float.PositiveInfinity);
        // At speed 100 the result is min. At speed 793, x is 693, 0.999^693 is about 0.5, and the
        // result lands halfway.
        walkSpeedAlly = minWalkSpeed + (1f - Mathf.Pow(0.999f, x)) * (maxWalkSpeed - minWalkSpeed);
        walkSpeedEnemy = minWalkSpeed + (1f - Mathf.Pow(0.999f, x)) * (maxWalkSpeed - minWalkSpeed);
    }
}
