using System.Collections.Generic;

/// <summary>
/// A special bomb the player uses up; Consume returns the spawnables it hit.
/// </summary>
public interface IConsumable
{
	List<Spawnable> Consume();
}
