// Stand-in for UnityEngine.Time: simulated time, stepped by PlayerLoop with a fixed frame length, no wall clock.
namespace UnityEngine
{
	public sealed class Time
	{
		private static float sTimeScale = 1f;

		public static float deltaTime { get; private set; }

		/// <summary>Scaled seconds since the start.</summary>
		public static float time { get; private set; }

		public static float timeScale { get { return sTimeScale; } set { sTimeScale = value; } }

		internal static void Advance(float frameLength)
		{
			deltaTime = frameLength * sTimeScale;
			time += deltaTime;
		}
	}
}
