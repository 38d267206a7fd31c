using UnityEngine;


public class LifeManagerConfigs : ScriptableObject
{
    // For some reason, the fields MUST be hidden and appear as properties bellow, otherwise
    // the serialization will mesh with any other ScriptableObject that has a field with the same name
    [SerializeField, HideInInspector]
    private float mTotalLife = 10;

    [SerializeField, HideInInspector]
    private float mTotalShield = 10;

    [SerializeField, HideInInspector]
    private float mLifeRegen = 1;

    [SerializeField, HideInInspector]
    private float mShieldRegen = 1;

    [SerializeField, HideInInspector]
    private float mLifeRegenDelay = 3;

    [SerializeField, HideInInspector]
    private float mShieldRegenDelay = 3;


    /// <summary>
    /// Inspector shows these through ShowInInspector, since the backing fields are hidden.
    /// </summary>
    [ShowInInspector]
    public float TotalLife { get { return mTotalLife; } set { mTotalLife = value; } }

    [ShowInInspector]
    public float TotalShield { get { return mTotalShield; } set { mTotalShield = value; } }

    [ShowInInspector]
    public float LifeRegen { get { return mLifeRegen; } set { mLifeRegen = value; } }

    [ShowInInspector]
    public float ShieldRegen { get { return mShieldRegen; } set { mShieldRegen = value; } }

    /// <summary>
    /// Delay before life regeneration starts; the default is 3.
    /// </summary>
    [ShowInInspector]
    public float LifeRegenDelay { get { return mLifeRegenDelay; } set { mLifeRegenDelay = value; } }

    [ShowInInspector]
    public float ShieldRegenDelay { get { return mShieldRegenDelay; } set { mShieldRegenDelay = value; } }
}
