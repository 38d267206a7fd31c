/// <summary>
/// Mode: one long phase with no boss fights, so it cannot go with Ruling the Waves.
/// </summary>
public class NoBoss : ISpinnableSpecialEffect
{
	public NoBoss()
	{
		BlockedSpinnables.Add(typeof(RulingTheWaves));
	}

	public override string GetSpinnableLabel()
	{
		return Strings.SpinnablesNames.Modes.NO_BOSS;
	}
}
