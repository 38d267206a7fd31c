// Stand-ins for UnityEngine's coroutine types: Coroutine, YieldInstruction, WaitForSeconds (scaled time),
// WaitForEndOfFrame and AsyncOperation. A yielded IEnumerator runs nested, to its end, before the routine goes on.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float mSeconds;

		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	/// <summary>The stand-in's operations finish at once.</summary>
	public class AsyncOperation : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour mOwner;
		private readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
		internal bool mDone;
		private object mWait;
		private float mResumeTime;
		private int mFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			mOwner = owner;
			mStack.Push(routine);
		}

		/// <summary>Whether what the routine waits for is over, in the main pass or at the end of the frame.</summary>
		internal bool IsDue(bool endOfFrame)
		{
			if (mWait is WaitForEndOfFrame)
				return endOfFrame;
			if (endOfFrame || mFrame >= PlayerLoop.FrameCount)
				return false;
			if (mWait is WaitForSeconds)
				return Time.time >= mResumeTime;
			Coroutine other = mWait as Coroutine;
			return other == null || other.mDone;
		}

		/// <summary>Runs the routine up to its next yield.</summary>
		internal void Advance()
		{
			mFrame = PlayerLoop.FrameCount;
			mWait = null;
			while (mStack.Count > 0)
			{
				IEnumerator top = mStack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (System.Exception e)
				{
					Debug.LogError(e.ToString());
					mStack.Clear();
					break;
				}
				if (!more)
				{
					mStack.Pop();
					continue;
				}
				object current = top.Current;
				IEnumerator nested = current as IEnumerator;
				if (nested != null)
				{
					mStack.Push(nested);
					continue;
				}
				mWait = current;
				WaitForSeconds seconds = current as WaitForSeconds;
				if (seconds != null)
					mResumeTime = Time.time + seconds.mSeconds;
				return;
			}
			mDone = true;
		}
	}
}
