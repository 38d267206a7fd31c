/// <summary>
/// The target values of a spinnable mission: the first target, then the amounts added to it after
/// each completion in turn (the last amount repeats).
/// </summary>
public class SpinnableMissionVariablesDatapack
{
	public int BaseTargetValue { get; private set; }
	public int[] IncrementValues { get; private set; }

	public SpinnableMissionVariablesDatapack(int baseTargetValue, int[] incrementValues)
	{
		BaseTargetValue = baseTargetValue;
		IncrementValues = incrementValues;
	}
}
