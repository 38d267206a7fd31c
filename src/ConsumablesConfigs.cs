/*
 * Asset of bomb settings: a cooldown and a per-match quantity limit for each bomb kind.
 */
using UnityEngine;


public class ConsumablesConfigs : ScriptableObject
{
    public float MagneticBombCooldown = 10;
    public float NuclearBombCooldown = 10;

    public int MagneticBombMaxMatchQuantity = 5;
    public int NuclearBombMaxMatchQuantity = 5;
}
