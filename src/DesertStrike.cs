/// <summary>
/// Scenario: the desert.
/// </summary>
public class DesertStrike : ISpinnableScenario
{
	/// <summary>
	/// GameLoop.SetScenario gives LevelDesign this scenario when this spinnable is among the
	/// pre-match picks.
	/// </summary>
	public override Enums.eScenarioTypes GetScenarioType()
	{
		return Enums.eScenarioTypes.Scenario6_Desert;
	}

	public override string GetSpinnableLabel()
	{
		return Strings.SpinnablesNames.Scenarios.DESERT_STRIKE;
	}
}
