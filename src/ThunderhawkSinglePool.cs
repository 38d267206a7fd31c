/// <summary>
/// Pool of Thunderhawk spawnables, built by AbstractSinglePool once this type is set.
/// </summary>
public class ThunderhawkSinglePool : AbstractSinglePool
{
    public ThunderhawkSinglePool(SpawnableFactory f) : base(f)
    {
        
    }

    public override void SetSpawnableType()
    {
        spawnableType = typeof(Thunderhawk);
    }
}
