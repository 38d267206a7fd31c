/*
 * Asset of per-skill arrays for bombs, size, fall time, shield and life.
 */
using UnityEngine;


public class PassiveSkillsScrObj : ScriptableObject
{
	public int[] ExtraBombs;
	public float[] SizeMultiplier;
	public float[] FallTimeMultiplier;
	public float[] ShieldMultiplier;
	public float[] LifeMultiplier;
	public float[] ShieldRegenMultiplier;
	public float[] ShieldRegenDelayMultiplier;
}
