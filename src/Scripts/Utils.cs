using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class StatModifier
{
    public float receivingDamageAdd;
    public float speedAdd;
    public float damageAdd;
    
    public float receivingDamageMult = 1f;
    public float speedMult = 1f;
    public float damageMult = 1f;
}
