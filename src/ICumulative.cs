/// <summary>
/// A quantity the player keeps between matches, under its PlayerPrefs key.
/// </summary>
public interface ICumulative
{
	string CumulativePlayerprefsKey { get; }
}
