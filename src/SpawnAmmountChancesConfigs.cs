/*
 * Holds three integer values, each defaulting to 10, as a Unity asset.
 */
using UnityEngine;

public class SpawnAmmountChancesConfigs : ScriptableObject
{
	public int UM = 10;
	public int DOIS = 10;
	public int TRES = 10;
}
