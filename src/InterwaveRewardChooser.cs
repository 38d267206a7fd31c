using System.Collections.Generic;

/// <summary>
/// Chooses the reward given after a boss wave: one of the eligible rewardables, each in proportion
/// to its InterwaveWeight.
/// </summary>
public class InterwaveRewardChooser
{
	public InterwaveRewardChooser()
	{
	}

	/// <summary>
	/// Returns null when no rewardable is eligible or every weight is zero.
	/// </summary>
	public IInterwaveRewardable ChooseRewardable()
	{
		List<IInterwaveRewardable> eligibles = new List<IInterwaveRewardable>(CumulativesManager.GetEligibleInterwaveRewardables());

		int total = 0;
		eligibles.ForEach(rewardable => total += rewardable.InterwaveWeight);

		// The int overload excludes its maximum, so the draw always lands inside some weight.
		int draw = UnityEngine.Random.Range(0, total);
		foreach (IInterwaveRewardable rewardable in eligibles)
		{
			if (draw < rewardable.InterwaveWeight)
			{
				return rewardable;
			}
			draw -= rewardable.InterwaveWeight;
		}

		return null;
	}
}
