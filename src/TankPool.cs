/// <summary>
/// Pool of Tank spawnables, built by AbstractSinglePool once this type is set.
/// </summary>
public class TankPool : AbstractSinglePool
{
    public TankPool(SpawnableFactory f)
        : base(f)
    { }

    public override void SetSpawnableType()
    {
        spawnableType = typeof(Tank);
    }
}
