// Stand-in for Unity's Random.
namespace UnityEngine
{
	public static class Random
	{
		// One generator, seeded from the clock at start as Unity does; a test that needs fixed numbers sets the seed.
		private static System.Random mRandom = new System.Random(System.Environment.TickCount);

		public static int seed
		{
			set { mRandom = new System.Random(value); }
		}

		// In [0, 1], both ends included.
		public static float value
		{
			get { return (float)(mRandom.Next(0, 16777217) / 16777216.0); }
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		public static int Range(int min, int max)
		{
			if (max <= min)
			{
				return min;
			}
			return mRandom.Next(min, max);
		}
	}
}
