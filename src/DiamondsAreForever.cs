/// <summary>
/// Reward: diamonds for each completion, added to the match hard currency.
/// </summary>
public class DiamondsAreForever : ISpinnableReward
{
	protected override int[] GetRewardValues()
	{
		return new int[] { 10, 15, 20, 25 };
	}

	public override string GetSpinnableLabel()
	{
		return Strings.SpinnablesNames.Rewards.DIAMONDS_ARE_FOREVER;
	}
}
