/// <summary>
/// Mission ("Firing the Bosses"): defeat bosses; one per DefeatedBoss message.
/// </summary>
public class RulingTheWaves : ISpinnableMission
{
	protected override SpinnableMissionVariablesDatapack GetDefaultMissionVariables()
	{
		// Targets run 1, 2, 4, 6: one boss first, then one more, then two more after each later
		// completion.
		return new SpinnableMissionVariablesDatapack(1, new int[] { 1, 2 });
	}

	public override void HandleMessage(Enums.eMissionMessages message)
	{
		// Other messages leave the count alone; the tracker reads it right after this call.
		if (message == Enums.eMissionMessages.DefeatedBoss)
		{
			CurrentValue++;
		}
	}

	public override string GetProgressDescription()
	{
		return Strings.SpinningMissionsTexts.RULING_THE_WAVES_PROGRESS;
	}

	public override string GetSpinnableLabel()
	{
		return Strings.SpinnablesNames.Missions.RULING_THE_WAVES;
	}
}
