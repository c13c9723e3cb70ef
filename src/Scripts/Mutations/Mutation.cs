/*
 * Defines a mutation asset that holds a level, name, description, category and an optional
 * description window. It provides empty virtual event hooks that subclasses override, each given
 * the entity involved. Display text comes from GetName, GetTypeAsText and GetDescription.
 * GetWindows puts that text into an InfoBox on a new copy of descWindow, so overriding any of
 * those three methods changes what the window shows.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[CreateAssetMenu(fileName = "Mutation", menuName = "Scriptable Objects/Mutation")]
public class Mutation : ScriptableObject {
    public string id;
    public int currentLevel;
    public int maxLevel;
    public string name;
    [TextArea]
    public string description;
    public G.MutationType type;
    public GameObject descWindow;
    public List<G.GameTerm> gameTerms = new();

    /// <summary>
    /// Every hook does nothing by default, so a subclass overrides only the events it reacts to.
    /// </summary>
    public virtual void OnDamage(Entity owner = null) {

    }

    public virtual void OnHurt(Entity owner = null) {
        
    }

    public virtual void OnHeal(Entity owner = null) {
        
    }

    public virtual void OnWalk(Entity owner = null) {
        
    }

    public virtual void OnKill(Entity owner = null) {
        
    }

    public virtual void OnDeath(Entity owner = null) {
        
    }

    public virtual void OnUpdate(Entity owner = null) {
        
    }

    public virtual void OnFixedUpdate(Entity owner = null) {
        
    }

    public virtual void OnRoundStart(Entity owner = null) {
        
    }

    public virtual void OnRoundEnd(Entity owner = null) {
        
    }

    /// <summary>
    /// The `as` cast gives null both for a null owner and for an entity that is not an Ally.
    /// </summary>
    public Ally GetAlly(Entity owner) {
        return owner as Ally;
    }

    public virtual bool IsType(G.MutationType[] checkType) {
        if (checkType.Contains(type)) return true;
        return false;
    }

    /// <summary>
    /// With no descWindow this returns null; otherwise it returns a one-element array holding a
    /// fresh instance that the caller must parent or destroy.
    /// </summary>
    public virtual GameObject[] GetWindows() {
        if (!descWindow) return null;
        List<GameObject> gos = new List<GameObject>();
        GameObject go = Instantiate(descWindow);
        go.GetComponent<InfoBox>().SetBox(GetName(), GetTypeAsText(), GetDescription());
        gos.Add(go);
        return gos.ToArray();
    }

    /// <summary>
    /// Each of the four known categories maps to a display label, and any other value falls through
    /// to an empty string.
    /// </summary>
    public virtual string GetTypeAsText() {
        if (type == G.MutationType.NEUTRAL) return "Нейтральный";
        else if (type == G.MutationType.POSITIVE) return "Положительный";
        else if (type == G.MutationType.NEGATIVE) return "Отрицательный";
        else if (type == G.MutationType.ILLNESS) return "Болезнь";
        return "";
    }

    public virtual string GetDescription() {
        return description;
    }

    public virtual string GetName() {
        return name;
    }
}
