/*
 * Holds initial and final spawn-timer multipliers, both starting at 0 until set in the asset.
 */
using UnityEngine;

public class WaveSpawnTimerMultiplier : ScriptableObject
{
	public float Initial;
	public float Final;
}
