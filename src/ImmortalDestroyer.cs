/// <summary>
/// Mode: one long phase against a Destroyer that cannot be killed, so it cannot go with Ruling the
/// Waves.
/// </summary>
public class ImmortalDestroyer : ISpinnableSpecialEffect
{
	public ImmortalDestroyer()
	{
		BlockedSpinnables.Add(typeof(RulingTheWaves));
	}

	public override string GetSpinnableLabel()
	{
		return Strings.SpinnablesNames.Modes.IMMORTAL_DESTROYER;
	}
}
