/// <summary>
/// Reward: nuclear bombs for each completion, added to the stock at once. Drawn only once the
/// nuclear bomb is unlocked.
/// </summary>
public class ExplosiveGifts : ISpinnableReward
{
	public override bool GetEligible()
	{
		return IsFeatureUnlocked(typeof(Unlockables.Unlockable_Consumable_Nuclear));
	}

	protected override int[] GetRewardValues()
	{
		return new int[] { 1, 1, 2 };
	}

	public override string GetSpinnableLabel()
	{
		return Strings.SpinnablesNames.Rewards.EXPLOSIVE_GIFTS;
	}
}
