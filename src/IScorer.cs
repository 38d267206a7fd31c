/// <summary>
/// What gives score when destroyed.
/// </summary>
public interface IScorer
{
	int Score { get; }
}
