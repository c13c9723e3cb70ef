/*
 * Adds to Entity a name, allied objects, and a radius check that ignores z.
 */
using System.Collections.Generic;
using UnityEngine;

public class Ally : Entity
{
    public string allyName;
    public List<GameObject> allyObjects = new();

    public bool IsInRadius(Vector2 position, float radius) {
        return Vector2.Distance(transform.position, position) <= radius;
    }
}
