using System.Collections.Generic;

/// <summary>
/// Keeps the running UpdateCoroutines under the index that AddAndPlayCoroutine returned, so that
/// code outside any MonoBehaviour (the tutorial phases) can stop them later.
/// </summary>
public class UpdateCoroutineManager
{
	public static UpdateCoroutineManager Instance { get; private set; }

	static UpdateCoroutineManager()
	{
		Instance = new UpdateCoroutineManager();
	}

	private readonly Dictionary<int, UpdateCoroutine> mCoroutines = new Dictionary<int, UpdateCoroutine>();
	private int mNextIndex;

	/// <summary>
	/// Indexes are never reused, so an old index cannot stop a newer coroutine.
	/// </summary>
	public int AddAndPlayCoroutine(UpdateCoroutine coroutine)
	{
		int index = mNextIndex++;
		mCoroutines.Add(index, coroutine);
		coroutine.Play();
		return index;
	}

	public void StopAndRemoveCoroutine(int index)
	{
		UpdateCoroutine coroutine;
		if (mCoroutines.TryGetValue(index, out coroutine))
		{
			coroutine.Stop();
			mCoroutines.Remove(index);
		}
	}
}
