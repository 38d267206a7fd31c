/// <summary>
/// Mode: only light vehicles, twice as many. Vehicle Mayhem asks for more vehicles.
/// </summary>
public class LightningAssault : ISpinnableSpecialEffect
{
	public LightningAssault()
	{
		ModifiedMissionValues[typeof(VehicleMayhem)] = new SpinnableMissionVariablesDatapack(100, new int[] { 100, 150 });
	}

	public override string GetSpinnableLabel()
	{
		return Strings.SpinnablesNames.Modes.LIGHTNING_ASSAULT;
	}
}
