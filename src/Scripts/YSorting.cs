/*
 * Each frame, sets z to y + 100, so an object at y -3 gets z 97.
 */
using UnityEngine;

public class YSorting : MonoBehaviour
{
    public void Update() {
        transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.y + 100f);
    }
}
