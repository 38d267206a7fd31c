/// <summary>
/// Reward: magnetic bombs for each completion, added to the stock at once. Drawn only once the
/// magnetic bomb is unlocked.
/// </summary>
public class MagneticGifts : ISpinnableReward
{
	public override bool GetEligible()
	{
		return IsFeatureUnlocked(typeof(Unlockables.Unlockable_Consumable_Magnetic));
	}

	protected override int[] GetRewardValues()
	{
		return new int[] { 1, 1, 2 };
	}

	public override string GetSpinnableLabel()
	{
		return Strings.SpinnablesNames.Rewards.MAGNETIC_GIFTS;
	}
}
