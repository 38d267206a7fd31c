/// <summary>
/// What hurts the bomber when it reaches the end of the battlefield.
/// </summary>
public interface IDamager
{
	float Damage { get; }
}
