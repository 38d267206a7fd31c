/// <summary>
/// Scenario: the snow.
/// </summary>
public class SnowyPlains : ISpinnableScenario
{
	public override Enums.eScenarioTypes GetScenarioType()
	{
		// This spinnable maps to the Scenario5_Snow enum value; its label comes from the scenario
		// names.
		return Enums.eScenarioTypes.Scenario5_Snow;
	}

	public override string GetSpinnableLabel()
	{
		return Strings.SpinnablesNames.Scenarios.SNOWY_PLAINS;
	}
}
