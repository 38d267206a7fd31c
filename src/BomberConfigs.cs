/*
 * Stores bomber settings as a Unity asset: bomb quantity 2, damage 1, fall time 1.5 and radius 1.5
 * by default, each kept in a hidden serialized field.
 */
using UnityEngine;

public class BomberConfigs : ScriptableObject
{
	/// <summary>
	/// Hidden fields hold the saved values, while the ShowInInspector properties below display and
	/// edit them without any range checks.
	/// </summary>
	[HideInInspector, SerializeField]
	private int mBombQuantity = 2;
	[SerializeField, HideInInspector]
	private float mDamage = 1f;
	[SerializeField, HideInInspector]
	private float mFallTime = 1.5f;
	[HideInInspector, SerializeField]
	private float mRadius = 1.5f;

    [ShowInInspector]
    public int BombQuantity
    {
        get
        {
            return mBombQuantity;
        }
        set
        {
            mBombQuantity = value;
        }
    }

    [ShowInInspector]
    public float Damage
    {
        get
        {
            return mDamage;
        }
        set
        {
            mDamage = value;
        }
    }

    [ShowInInspector]
    public float FallTime
    {
        get
        {
            return mFallTime;
        }
        set
        {
            mFallTime = value;
        }
    }

    [ShowInInspector]
    public float Radius
    {
        get
        {
            return mRadius;
        }
        set
        {
            mRadius = value;
        }
    }
}
