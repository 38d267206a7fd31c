/// <summary>
/// Pool of FastCar spawnables, built by AbstractSinglePool once this is set.
/// </summary>
public class FastCarPool : AbstractSinglePool
{
    public FastCarPool(SpawnableFactory f)
        : base(f)
    { }

    public override void SetSpawnableType()
    {
        spawnableType = typeof(FastCar);
    }
}
