using UnityEngine;

/// <summary>
/// What the player earns each time the match's spinnable mission is completed. The value grows
/// with every award, following GetRewardValues; ScoreManager.OnSpinnableMissionRewardAwarded pays
/// it out by the reward's type.
/// </summary>
public abstract class ISpinnableReward : ISpinnable
{
	private int mTimesAwarded;

	/// <summary>
	/// The value of the first award, the second, and so on; the last one repeats.
	/// </summary>
	protected abstract int[] GetRewardValues();

	public int GetCurrentRewardValue()
	{
		int[] values = GetRewardValues();
		return values[Mathf.Min(mTimesAwarded, values.Length - 1)];
	}

	/// <summary>
	/// Moves on to the next value, once the current one has been paid.
	/// </summary>
	public void OnRewardAwarded()
	{
		mTimesAwarded++;
	}
}
