/// <summary>
/// What gives the player experience when destroyed.
/// </summary>
public interface IXPGiver
{
	int XP { get; }
}
