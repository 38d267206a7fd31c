using System;
using System.Collections.Generic;

/// <summary>
/// Draws the spawners' random choices: how many spawnables to place at once, and which type.
/// </summary>
public abstract class AbstractRandomizer
{
	/// <summary>
	/// The keys are amounts and the values their relative chances.
	/// </summary>
	public abstract int GetRandomAmmount(Dictionary<int, int> chances);

	/// <summary>
	/// Picks one of possibleTypes by its relative chance in chances.
	/// </summary>
	public abstract Type GetRandomType(ICollection<Type> possibleTypes, Dictionary<Type, float> chances);
}
