using System;
using System.Collections.Generic;

/// <summary>
/// Weighted random picks with UnityEngine.Random: each entry is chosen in proportion to its chance,
/// so chances 10, 10 and 10 give each a third. An entry whose chance is zero or missing is never
/// chosen.
/// </summary>
public class Randomizer : AbstractRandomizer
{
	public Randomizer()
	{
	}

	/// <summary>
	/// Returns 0 when every chance is zero.
	/// </summary>
	public override int GetRandomAmmount(Dictionary<int, int> chances)
	{
		int total = 0;
		foreach (KeyValuePair<int, int> chance in chances)
		{
			total += chance.Value;
		}

		// The int overload excludes its maximum, so the draw always lands inside some entry.
		int draw = UnityEngine.Random.Range(0, total);
		foreach (KeyValuePair<int, int> chance in chances)
		{
			if (draw < chance.Value)
			{
				return chance.Key;
			}
			draw -= chance.Value;
		}

		return 0;
	}

	/// <summary>
	/// Returns null when no possible type has a chance above zero.
	/// </summary>
	public override Type GetRandomType(ICollection<Type> possibleTypes, Dictionary<Type, float> chances)
	{
		float total = 0;
		foreach (Type type in possibleTypes)
		{
			total += GetChance(type, chances);
		}

		float draw = UnityEngine.Random.Range(0f, total);
		Type lastChosable = null;
		foreach (Type type in possibleTypes)
		{
			float chance = GetChance(type, chances);
			if (chance > 0)
			{
				if (draw < chance)
				{
					return type;
				}
				draw -= chance;
				lastChosable = type;
			}
		}

		// The float draw may equal the total; it then belongs to the last type with a chance.
		return lastChosable;
	}

	private float GetChance(Type type, Dictionary<Type, float> chances)
	{
		float chance;
		chances.TryGetValue(type, out chance);
		return chance;
	}
}
