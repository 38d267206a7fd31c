/// <summary>
/// Input receiver type that adds no members of its own.
/// </summary>
public class Loading : IInputReceivable
{
}
