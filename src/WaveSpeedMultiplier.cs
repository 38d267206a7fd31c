/*
 * Holds initial and final speed multipliers, which default to 1 and 3.
 */
using UnityEngine;

public class WaveSpeedMultiplier : ScriptableObject
{
	public float Initial = 1f;
	public float Final = 3f;
}
