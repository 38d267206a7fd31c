/// <summary>
/// Mode: one long phase against a Thunderhawk that cannot be killed, so it cannot go with Ruling
/// the Waves. Drawn only once the Thunderhawk is unlocked.
/// </summary>
public class ImmortalThunderhawk : ISpinnableSpecialEffect
{
	public ImmortalThunderhawk()
	{
		BlockedSpinnables.Add(typeof(RulingTheWaves));
	}

	public override bool GetEligible()
	{
		return IsFeatureUnlocked(typeof(Unlockables.Unlockable_Boss_Thunderhawk));
	}

	public override string GetSpinnableLabel()
	{
		return Strings.SpinnablesNames.Modes.IMMORTAL_THUNDERHAWK;
	}
}
