/*
 * Base unit with health, damage and speed, plus its position.
 */
using UnityEngine;

public class Entity : MonoBehaviour
{
    public float health;
    public float damage;
    public float speed;

    public Vector3 GetPosition() {
        return transform.position;
    }
}
