/// <summary>
/// Mode: only heavy vehicles, three times as many. Vehicle Mayhem asks for fewer vehicles.
/// </summary>
public class HeavyArtillery : ISpinnableSpecialEffect
{
	public HeavyArtillery()
	{
		ModifiedMissionValues[typeof(VehicleMayhem)] = new SpinnableMissionVariablesDatapack(30, new int[] { 30, 45 });
	}

	public override string GetSpinnableLabel()
	{
		return Strings.SpinnablesNames.Modes.HEAVY_ARTILLERY;
	}
}
