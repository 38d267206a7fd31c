// Stand-in for Unity's AnimationCurve, Keyframe and WrapMode.
using System;

namespace UnityEngine
{
	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		PingPong = 4,
		Default = 0,
		ClampForever = 8,
		Clamp = 1
	}

	[Serializable]
	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value) : this(time, value, 0f, 0f)
		{
		}

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	[Serializable]
	public sealed class AnimationCurve
	{
		// Kept in time order.
		public Keyframe[] keys;
		public WrapMode preWrapMode = WrapMode.ClampForever;
		public WrapMode postWrapMode = WrapMode.ClampForever;

		/// <summary>An empty curve; also what the data loader fills in.</summary>
		public AnimationCurve() : this(new Keyframe[0])
		{
		}

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys != null ? (Keyframe[])keys.Clone() : new Keyframe[0];
		}

		/// <summary>
		/// Unlike Unity, whose keys property hands out a copy, this stub exposes the array itself,
		/// so writing keys[i] changes the curve.
		/// </summary>
		public Keyframe this[int index] { get { return keys[index]; } }

		public int length { get { return keys != null ? keys.Length : 0; } }

		public int AddKey(Keyframe key)
		{
			int count = length;
			int index = 0;
			while (index < count && keys[index].time < key.time)
			{
				index++;
			}
			if (index < count && keys[index].time == key.time)
			{
				return -1;
			}
			Keyframe[] added = new Keyframe[count + 1];
			for (int i = 0; i < count; i++)
			{
				added[i < index ? i : i + 1] = keys[i];
			}
			added[index] = key;
			keys = added;
			return index;
		}

		public int AddKey(float time, float value)
		{
			return AddKey(new Keyframe(time, value));
		}

		public float Evaluate(float time)
		{
			int count = length;
			if (count == 0)
			{
				return 0f;
			}
			Keyframe first = keys[0];
			Keyframe last = keys[count - 1];
			if (count == 1)
			{
				return first.value;
			}
			float span = last.time - first.time;
			if (time < first.time)
			{
				time = Wrap(preWrapMode, time, first.time, span);
			}
			else if (time > last.time)
			{
				time = Wrap(postWrapMode, time, first.time, span);
			}
			if (time <= first.time)
			{
				return first.value;
			}
			if (time >= last.time)
			{
				return last.value;
			}
			int i = 1;
			while (keys[i].time < time)
			{
				i++;
			}
			return Hermite(keys[i - 1], keys[i], time);
		}

		private static float Wrap(WrapMode mode, float time, float start, float span)
		{
			if (span <= 0f)
			{
				return time;
			}
			if (mode == WrapMode.Loop)
			{
				return start + Mathf.Repeat(time - start, span);
			}
			if (mode == WrapMode.PingPong)
			{
				return start + Mathf.PingPong(time - start, span);
			}
			return time;
		}

		private static float Hermite(Keyframe k0, Keyframe k1, float time)
		{
			float dt = k1.time - k0.time;
			if (dt <= 0f || float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent))
			{
				return k0.value;
			}
			float t = (time - k0.time) / dt;
			float t2 = t * t;
			float t3 = t2 * t;
			float m0 = k0.outTangent * dt;
			float m1 = k1.inTangent * dt;
			return (2f * t3 - 3f * t2 + 1f) * k0.value + (t3 - 2f * t2 + t) * m0
				+ (-2f * t3 + 3f * t2) * k1.value + (t3 - t2) * m1;
		}
	}
}
