/*
 * Base for spawnable vehicles; in Awake it reads Damage from a level-design table keyed by runtime
 * type.
 */
using UnityEngine;

public abstract class Vehicle : Spawnable, IDamager
{
    public float Damage { get; private set; }

    #region Generic
    protected override void Awake()
    {
        base.Awake();
        Damage = LevelDesign.Instance.GetVehiclesDamage()[GetType()];
    }

    private void Act()
    {

    }
    #endregion
}
