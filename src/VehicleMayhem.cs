/// <summary>
/// Mission: destroy vehicles; one per DestroyedAVehicle message.
/// </summary>
public class VehicleMayhem : ISpinnableMission
{
	/// <summary>
	/// Gives this mission's default values as a SpinnableMissionVariablesDatapack, built from 50
	/// and the array 50, 75, 100.
	/// </summary>
	protected override SpinnableMissionVariablesDatapack GetDefaultMissionVariables()
	{
		return new SpinnableMissionVariablesDatapack(50, new int[] { 50, 75, 100 });
	}

	public override void HandleMessage(Enums.eMissionMessages message)
	{
		// Only DestroyedAVehicle counts; every other message is ignored, and each matching message
		// adds exactly one to CurrentValue.
		if (message == Enums.eMissionMessages.DestroyedAVehicle)
		{
			CurrentValue++;
		}
	}

	public override string GetProgressDescription()
	{
		return Strings.SpinningMissionsTexts.VEHICLE_MAYHEM_PROGRESS;
	}

	public override string GetSpinnableLabel()
	{
		return Strings.SpinnablesNames.Missions.VEHICLE_MAYHEM;
	}
}
