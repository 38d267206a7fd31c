/*
 * Defines a Unity asset for one power-up effect. OnEnable builds a map from AffectedAttribute to a
 * function that adds to or multiplies a value, and Effect exposes that map. Awake links the
 * power-up type to an upgrade key. Each time the function runs, it reads the saved upgrade level
 * from PersistenceManager and uses it as an index into Mutipliers. Duration defaults to 30.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BasicEffectConfig : ScriptableObject, IEffectable {

	private const float DEFAULT_DURATION = 30.0f;
	/// <summary>
	/// Stays null for every power-up type other than the three matched in Awake.
	/// </summary>
	private Enums.PowerUpUpgrades? mPowerUpUpgrade;


	private DictionaryList<Enums.Attribute, Func<ValueType, ValueType>> mEffect;

	[SerializeField, HideInInspector]
	private Enums.PowerUp mPowerUpType;

	[HideInInspector, SerializeField]
	private Enums.Attribute mAffectedAttribute;
	[SerializeField, HideInInspector]
	private float mDuration = DEFAULT_DURATION;

	public float[] Mutipliers = new float[1];

	[NonDefault, ShowInInspector]
	public Enums.PowerUp PowerUpType
	{
		get
		{
			return mPowerUpType;
		}
		set
		{
			mPowerUpType = value;
		}
	}

	[NonDefault, ShowInInspector]
	public Enums.Attribute AffectedAttribute
	{
		get
		{
			return mAffectedAttribute;
		}
		set
		{
			mAffectedAttribute = value;
		}
	}

	void Awake()
	{
		switch (PowerUpType)
		{
		case Enums.PowerUp.ColossusAim:
			mPowerUpUpgrade = Enums.PowerUpUpgrades.ColossusAim;
			break;

		case Enums.PowerUp.MultipleBombs:
			mPowerUpUpgrade = Enums.PowerUpUpgrades.MultipleBombs;
			break;

		case Enums.PowerUp.QuicksilverBomb:
			mPowerUpUpgrade = Enums.PowerUpUpgrades.QuicksilverBombs;
			break;

		}
	}

	void OnEnable()
	{
		mEffect = new DictionaryList<Enums.Attribute, Func<ValueType, ValueType>>();

		// MultipleBombs gets an additive effect, so its Mutipliers entries are added to the value;
		// every other type scales the value.
		if (mPowerUpType == Enums.PowerUp.MultipleBombs)
		{
			mEffect[AffectedAttribute] += (value) => Add((float)value);
		}
		else
		{
			mEffect[AffectedAttribute] += (value) => Multiply((float)value);
		}
	}

	public IDictionary<Enums.Attribute, IEnumerable<Func<ValueType, ValueType>>> Effect
	{
		get
		{
			return (Dictionary<Enums.Attribute, IEnumerable<Func<ValueType, ValueType>>>)mEffect;
		}
	}

	[ShowInInspector]
	public float Duration
	{
		get
		{
			return mDuration;
		}
		set
		{
			mDuration = value;
		}
	}

	/// <summary>
	/// Reads the level saved under the key built from mPowerUpUpgrade and scales by that entry. For
	/// example, level 2 with Mutipliers {1, 1.5, 2} turns 10 into 20. The level must be a valid
	/// index into Mutipliers.
	/// </summary>
	private float Multiply(float basic)
	{
		int level = PersistenceManager.Instance.GetInt("PowerUpUpgrade_" + mPowerUpUpgrade.ToString());
		return basic * Mutipliers[level];
	}

	/// <summary>
	/// Uses the same lookup as Multiply but adds the entry: level 1 with Mutipliers {0, 2} turns 3
	/// into 5.
	/// </summary>
	private float Add(float basic)
	{
		int level = PersistenceManager.Instance.GetInt("PowerUpUpgrade_" + mPowerUpUpgrade.ToString());
		return basic + Mutipliers[level];
	}
}
