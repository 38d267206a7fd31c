/// <summary>
/// Mode: OnFire never runs out. Drawn only once OnFire is unlocked; it cannot go with Eternal
/// OnFire, which counts OnFire triggers, and Vehicle Mayhem asks for more vehicles.
/// </summary>
public class InfiniteOnFire : ISpinnableSpecialEffect
{
	public InfiniteOnFire()
	{
		BlockedSpinnables.Add(typeof(EternalOnFire));
		ModifiedMissionValues[typeof(VehicleMayhem)] = new SpinnableMissionVariablesDatapack(100, new int[] { 100, 150 });
	}

	public override bool GetEligible()
	{
		return IsFeatureUnlocked(typeof(Unlockables.Unlockable_OnFireMode));
	}

	public override string GetSpinnableLabel()
	{
		return Strings.SpinnablesNames.Modes.INFINITE_ONFIRE;
	}
}
