/*
 * Holds wave settings: 4 waves per phase, difficulty quantity 10 and a decrement of 3 on phase
 * change.
 */
using UnityEngine;

public class WaveQttLenScrObj : ScriptableObject
{
	public int WaveQuantityPerPhase = 4;
	public int DifficultyQuantity = 10;
	public int DifficultyDecrementOnPhaseChange = 3;
}
