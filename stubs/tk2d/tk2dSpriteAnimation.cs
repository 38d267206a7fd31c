// Stands in for the 2D Toolkit plugin's tk2dSpriteAnimation, tk2dSpriteAnimationClip, tk2dSpriteAnimationFrame and tk2dSpriteAnimator: clips advance with time, state only.
using System;
using UnityEngine;

/// <summary>A library of clips, found by name.</summary>
public class tk2dSpriteAnimation : MonoBehaviour
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];

	public tk2dSpriteAnimationClip GetClipByName(string name)
	{
		int id = GetClipIdByName(name);
		return id < 0 ? null : clips[id];
	}

	internal int GetClipIdByName(string name)
	{
		for (int i = 0; clips != null && i < clips.Length; i++)
			if (clips[i] != null && clips[i].name == name)
				return i;
		return -1;
	}
}

[Serializable]
public class tk2dSpriteAnimationClip
{
	public enum WrapMode { Loop, LoopSection, Once, PingPong, RandomFrame, RandomLoop, Single }

	public string name = "";
	public float fps = 30f;
	public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];
	public WrapMode wrapMode = WrapMode.Loop;
}

[Serializable]
public class tk2dSpriteAnimationFrame
{
	public int spriteId;
}

/// <summary>Plays the clips of its library; raises AnimationCompleted when a clip that does not loop ends.</summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	[SerializeField] private tk2dSpriteAnimation mLibrary;
	[SerializeField] private int mDefaultClipId = 0;

	/// <summary>Not serialized: a clone does not call the original's handler.</summary>
	[NonSerialized]
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

	private readonly tk2dClipPlayback mPlayback = new tk2dClipPlayback();

	public tk2dSpriteAnimation Library { get { return mLibrary; } set { mLibrary = value; } }

	public tk2dSpriteAnimationClip DefaultClip
	{
		get { return mLibrary != null && mDefaultClipId >= 0 && mDefaultClipId < mLibrary.clips.Length ? mLibrary.clips[mDefaultClipId] : null; }
	}

	/// <summary>Plays the last clip played, or else the default clip, from its first frame.</summary>
	public void Play()
	{
		tk2dSpriteAnimationClip clip = mPlayback.Clip ?? DefaultClip;
		if (clip == null)
			Debug.LogWarning(name + ": tk2dSpriteAnimator has no clip to play");
		else
			mPlayback.Play(clip);
	}

	public void Play(string clipName)
	{
		tk2dSpriteAnimationClip clip = mLibrary != null ? mLibrary.GetClipByName(clipName) : null;
		if (clip == null)
			Debug.LogWarning(name + ": tk2dSpriteAnimator has no clip named " + clipName);
		else
			mPlayback.Play(clip);
	}

	public void StopAndResetFrame()
	{
		mPlayback.StopAndResetFrame();
	}

	private void Update()
	{
		if (mPlayback.Advance(Time.deltaTime) && AnimationCompleted != null)
			AnimationCompleted(this, mPlayback.Clip);
	}
}

/// <summary>The playing state of tk2dAnimatedSprite and tk2dSpriteAnimator: the clip and how many of its frames have passed.</summary>
internal sealed class tk2dClipPlayback
{
	private tk2dSpriteAnimationClip mClip;
	private float mFrames;
	private bool mPlaying;

	public tk2dSpriteAnimationClip Clip { get { return mClip; } }

	public bool Playing { get { return mPlaying; } }

	public void Play(tk2dSpriteAnimationClip clip)
	{
		mClip = clip;
		mFrames = 0f;
		mPlaying = true;
	}

	public void StopAndResetFrame()
	{
		mFrames = 0f;
		mPlaying = false;
	}

	/// <summary>
	/// Advances by deltaTime * fps frames. True once a clip that does not loop (Once, Single) has
	/// passed its last frame, or at once for a clip with no frames: it stops then. The other wrap
	/// modes run on until stopped.
	/// </summary>
	public bool Advance(float deltaTime)
	{
		if (!mPlaying)
			return false;
		int count = mClip.frames == null ? 0 : mClip.frames.Length;
		mFrames += deltaTime * mClip.fps;
		bool once = mClip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once || mClip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Single;
		if (count > 0 && (!once || (int)mFrames < count))
			return false;
		mPlaying = false;
		return true;
	}
}
