/// <summary>
/// A component that takes its set-up values after Util.AddComponent adds it.
/// </summary>
public interface IInitiable
{
	void Init(params object[] parameters);
}
