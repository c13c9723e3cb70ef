/*
 * Static hub shared by the scripts: mutation types, one Utils instance, the current cursor and
 * game manager, and a lookup of Entity components on objects.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class G
{
    public enum MutationType { NEUTRAL, POSITIVE, NEGATIVE, ILLNESS }

    public enum GameTerm { }

    public static Utils Utils = new();

    public static class Game
    {
        public static Cursor cursor;
        public static GameManager gameManager;
    }

    public static class Entities
    {
        public static List<Entity> GetEntities(GameObject[] objects) {
            return objects.Select(o => o.GetComponent<Entity>()).ToList();
        }
    }
}
