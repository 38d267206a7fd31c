// Stand-in for Unity 4's ParticleSystem (Shuriken): settings and the playing state only, no particles.
using System;

namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		private bool mEnableEmission = true;
		private float mStartLifetime = 5f;
		private float mStartSpeed = 5f;
		private float mStartSize = 1f;
		private float mEmissionRate = 10f;
		[NonSerialized] private bool mPlaying;

		public bool enableEmission { get { return mEnableEmission; } set { mEnableEmission = value; } }

		public float startLifetime { get { return mStartLifetime; } set { mStartLifetime = value; } }

		public float startSpeed { get { return mStartSpeed; } set { mStartSpeed = value; } }

		public float startSize { get { return mStartSize; } set { mStartSize = value; } }

		public float emissionRate { get { return mEmissionRate; } set { mEmissionRate = value; } }

		public bool isPlaying { get { return mPlaying; } }

		/// <summary>With the systems below it, as Unity's Play() does.</summary>
		public void Play()
		{
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true))
				p.mPlaying = true;
		}

		/// <summary>With the systems below it, as Unity's Stop() does.</summary>
		public void Stop()
		{
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true))
				p.mPlaying = false;
		}
	}
}
