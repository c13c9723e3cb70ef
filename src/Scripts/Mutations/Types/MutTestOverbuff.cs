/*
 * When the owner kills, this mutation boosts nearby units from the owner's allyObjects list by a
 * fraction of the owner's own health, damage and speed. It draws a debug line to each boosted
 * unit.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName = "MutTestOverbuff", menuName = "Scriptable Objects/MutTestOverbuff")]
public class MutTestOverbuff : Mutation
{
    public float buffAmountProcentage = 0.1f;
    public float buffRadius;

    public override void OnKill(Entity owner = null) {
        if (!owner) return;

        Ally ally = GetAlly(owner);

        // The units whose position lies within buffRadius of the ally are kept.
        List<Entity> entities = G.Entities.GetEntities(ally.allyObjects.ToArray());
        List<Entity> entitiesInRadius = new List<Entity>();
        foreach(var target in entities) {
            if (ally.IsInRadius(target.transform.position, buffRadius)) entitiesInRadius.Add(target);
        }

        // The owner is removed so it never buffs itself.
        entitiesInRadius.Remove(owner);

        foreach(var target in entitiesInRadius) {
            // The gain comes from the owner's stats: with damage 50 and 0.1, every nearby unit
            // gains 5 damage.
            target.health += ally.health * buffAmountProcentage;
            target.damage += ally.damage * buffAmountProcentage;
            target.speed += ally.speed * buffAmountProcentage;
            Debug.DrawLine(owner.GetPosition(), target.GetPosition(), Color.green, 1f);
        }
        
        base.OnKill(null);
    }

    public override string GetDescription() {
        // The `{0}` slot in description receives the rounded percent, so 0.1 shows as 10.
        return string.Format(description, Mathf.Round(buffAmountProcentage * 100f));
    }
}
