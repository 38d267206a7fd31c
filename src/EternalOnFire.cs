/// <summary>
/// Mission ("Triggering OnFire"): trigger OnFire; one per TriggeredOnFire message. Drawn only
/// once OnFire is unlocked.
/// </summary>
public class EternalOnFire : ISpinnableMission
{
	public override bool GetEligible()
	{
		return IsFeatureUnlocked(typeof(Unlockables.Unlockable_OnFireMode));
	}

	protected override SpinnableMissionVariablesDatapack GetDefaultMissionVariables()
	{
		return new SpinnableMissionVariablesDatapack(2, new int[] { 2, 3 });
	}

	public override void HandleMessage(Enums.eMissionMessages message)
	{
		if (message == Enums.eMissionMessages.TriggeredOnFire)
		{
			CurrentValue++;
		}
	}

	public override string GetProgressDescription()
	{
		return Strings.SpinningMissionsTexts.ETERNAL_ONFIRE_PROGRESS;
	}

	public override string GetSpinnableLabel()
	{
		return Strings.SpinnablesNames.Missions.ETERNAL_ONFIRE;
	}
}
