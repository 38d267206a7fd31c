// Stand-ins for Unity's AudioClip and AudioSource: nothing is heard; the playing state and time are kept.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		private float mLength;

		private AudioClip() { }

		/// <summary>Seconds. Read-only in Unity; the private setter is for the data loader.</summary>
		public float length { get { return mLength; } private set { mLength = value; } }
	}

	public sealed class AudioSource : Behaviour
	{
		private AudioClip mClip;
		private float mVolume = 1f;
		private float mPitch = 1f;
		private bool mLoop;
		private bool mPlayOnAwake = true;
		[NonSerialized] private bool mPlaying;
		[NonSerialized] private bool mPaused;
		[NonSerialized] private float mTime;
		[NonSerialized] private float mOneShotLeft;
		[NonSerialized] private bool mWasActive;

		public AudioClip clip
		{
			get { return mClip; }
			set
			{
				Awaken();
				mClip = value;
			}
		}

		public float volume { get { return mVolume; } set { mVolume = value; } }

		public float pitch { get { return mPitch; } set { mPitch = value; } }

		public bool loop { get { return mLoop; } set { mLoop = value; } }

		public bool playOnAwake { get { return mPlayOnAwake; } set { mPlayOnAwake = value; } }

		/// <summary>Also true while a PlayOneShot sound lasts.</summary>
		public bool isPlaying { get { return mPlaying || mOneShotLeft > 0; } }

		/// <summary>Seconds into the clip.</summary>
		public float time { get { return mTime; } }

		/// <summary>Resumes after Pause (as Unity 4 does), else starts the clip from its beginning.</summary>
		public void Play()
		{
			Awaken();
			if (!mPaused)
				mTime = 0;
			mPaused = false;
			mPlaying = mClip != null;
		}

		public void Stop()
		{
			Awaken();
			mPlaying = false;
			mPaused = false;
			mTime = 0;
		}

		public void Pause()
		{
			Awaken();
			if (mPlaying)
			{
				mPlaying = false;
				mPaused = true;
			}
		}

		/// <summary>Plays over whatever plays; Stop does not cut it.</summary>
		public void PlayOneShot(AudioClip clip)
		{
			Awaken();
			if (clip != null)
				mOneShotLeft = Mathf.Max(mOneShotLeft, clip.length);
		}

		/// <summary>Plays the clip if playOnAwake is set when the source is first found active: at the first frame,
		/// or earlier when the game first sets its clip or plays or stops it (an AudioSource added without a clip so
		/// stays silent, as in Unity).</summary>
		private void Awaken()
		{
			bool active = isActiveAndEnabled;
			if (active && !mWasActive)
			{
				mWasActive = true;
				if (mPlayOnAwake && mClip != null)
				{
					mPaused = false;
					mTime = 0;
					mPlaying = true;
				}
			}
			else if (!active)
				mWasActive = false;
		}

		/// <summary>Called once a frame by PlayerLoop.Step with the unscaled frame length: sound ignores
		/// Time.timeScale. A clip that does not loop stops at its end.</summary>
		internal static void AdvanceAll(float frameLength)
		{
			foreach (AudioSource source in PlayerLoop.Objects.SelectMany(go => go.GetComponents<AudioSource>()).ToList())
			{
				source.Awaken();
				if (!source.isActiveAndEnabled)
					continue;
				source.mOneShotLeft = Mathf.Max(0, source.mOneShotLeft - frameLength);
				if (!source.mPlaying)
					continue;
				source.mTime += frameLength * source.mPitch;
				float length = source.mClip == null ? 0 : source.mClip.length;
				if (source.mTime >= length)
				{
					if (source.mLoop && length > 0)
						source.mTime = Mathf.Repeat(source.mTime, length);
					else
					{
						source.mPlaying = false;
						source.mTime = 0;
					}
				}
			}
		}
	}
}
