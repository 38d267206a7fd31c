/// <summary>
/// What gives coins when destroyed.
/// </summary>
public interface ICurrencyGiver
{
	int Currency { get; }
}
