/// <summary>
/// Reward: coins for each completion, added to the match currency.
/// </summary>
public class GoldRush : ISpinnableReward
{
	protected override int[] GetRewardValues()
	{
		return new int[] { 100, 150, 200, 250 };
	}

	public override string GetSpinnableLabel()
	{
		return Strings.SpinnablesNames.Rewards.GOLD_RUSH;
	}
}
