/// <summary>
/// Mission: hit two or more enemies with one bomb; one per ExecutedADoubleHit message.
/// </summary>
public class TwoBirdsOneStone : ISpinnableMission
{
	protected override SpinnableMissionVariablesDatapack GetDefaultMissionVariables()
	{
		return new SpinnableMissionVariablesDatapack(5, new int[] { 5, 10 });
	}

	public override void HandleMessage(Enums.eMissionMessages message)
	{
		if (message == Enums.eMissionMessages.ExecutedADoubleHit)
		{
			CurrentValue++;
		}
	}

	public override string GetProgressDescription()
	{
		return Strings.SpinningMissionsTexts.TWO_BIRDS_PROGRESS;
	}

	public override string GetSpinnableLabel()
	{
		return Strings.SpinnablesNames.Missions.TWO_BIRDS;
	}
}
