/// <summary>
/// Builds generic reusables around a fresh T, ignoring the pool's filter.
/// </summary>
public class GenericReusableFactory<T> : AbstractReusableFactory where T : class, new()
{
    public override IReusable Create(object parameter)
    {
        return Create();
    }

    public GenericReusable<T> Create()
    {
        return new GenericReusable<T>(new T());
    }
}
