/*
 * Stores on-fire score settings as a Unity asset: the kills needed, 25 by default, and a score
 * multiplier, 1.5 by default.
 */
using UnityEngine;

public class ScoreManagerConfigs : ScriptableObject
{
	/// <summary>
	/// Setters write straight to these serialized fields and accept any value.
	/// </summary>
	[HideInInspector, SerializeField]
	private int _OnFireNeededKills = 25;
	[HideInInspector, SerializeField]
	private float _OnFireScoreMultiplier = 1.5f;

    [ShowInInspector]
    public int OnFireNeededKills
    {
        get
        {
            return _OnFireNeededKills;
        }
        set
        {
            _OnFireNeededKills = value;
        }
    }

    [ShowInInspector]
    public float OnFireScoreMultiplier
    {
        get
        {
            return _OnFireScoreMultiplier;
        }
        set
        {
            _OnFireScoreMultiplier = value;
        }
    }
}
