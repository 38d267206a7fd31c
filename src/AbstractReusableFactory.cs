/// <summary>
/// Base for factories that build the objects a reusable pool hands out.
/// </summary>
public abstract class AbstractReusableFactory
{
    public abstract IReusable Create(object parameter);
}
