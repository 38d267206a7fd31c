/// <summary>
/// Pool of SmallPlane spawnables, built by AbstractSinglePool once this is set.
/// </summary>
public class SmallPlanePool : AbstractSinglePool
{
    public SmallPlanePool(SpawnableFactory f)
        : base(f)
    { }

    public override void SetSpawnableType()
    {
        spawnableType = typeof(SmallPlane);
    }
}
