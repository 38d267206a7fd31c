/// <summary>
/// Wraps a speech array, keeping the caller's array reference rather than a copy.
/// </summary>
public class Dialog
{
	public Dialog (Speech[] speeches)
	{
		Speeches = speeches;
	}
	
	public Speech[] Speeches { get; private set; }
}
