/// <summary>
/// Scenario: the lava reef.
/// </summary>
public class LavaReef : ISpinnableScenario
{
	public override Enums.eScenarioTypes GetScenarioType()
	{
		return Enums.eScenarioTypes.Scenario7_Lava;
	}

	public override string GetSpinnableLabel()
	{
		return Strings.SpinnablesNames.Scenarios.LAVA;
	}
}
