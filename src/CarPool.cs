/// <summary>
/// Pool of Car spawnables, built by AbstractSinglePool once this type is set.
/// </summary>
public class CarPool : AbstractSinglePool
{
    public CarPool(SpawnableFactory f)
        : base(f)
    { }

    public override void SetSpawnableType()
    {
        spawnableType = typeof(Car);
    }
}
