/// <summary>
/// Mission: survive; the progress is the whole seconds the player's life has run this match.
/// </summary>
public class LastStand : ISpinnableMission
{
	private float mSurvivalTime;

	protected override SpinnableMissionVariablesDatapack GetDefaultMissionVariables()
	{
		return new SpinnableMissionVariablesDatapack(60, new int[] { 60, 90, 120 });
	}

	public override void UpdateMission(float deltaTime)
	{
		mSurvivalTime += deltaTime;
		CurrentValue = (int)mSurvivalTime;
	}

	public override string GetProgressDescription()
	{
		return Strings.SpinningMissionsTexts.LAST_STAND_PROGRESS;
	}

	public override string GetSpinnableLabel()
	{
		return Strings.SpinnablesNames.Missions.LAST_STAND;
	}
}
