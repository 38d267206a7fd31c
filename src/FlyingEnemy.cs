/// <summary>
/// Marks the enemies that fly, which take the aerial columns.
/// </summary>
public interface FlyingEnemy
{
}
