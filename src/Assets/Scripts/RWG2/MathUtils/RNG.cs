/*
 * Seeded integer random source with inclusive bounds, plus a three-integer hash used to derive
 * seeds.
 */
using System;

namespace RWG2.MathUtils
{
	public class RNG
	{
		private readonly Random random;

		public RNG(int _seed)
		{
			random = new Random(_seed);
		}

		/// <summary>
		/// Both bounds are inclusive: NextInt(1, 3) returns 1, 2 or 3.
		/// </summary>
		public int NextInt(int _min, int _max)
		{
			return random.Next(_min, _max + 1);
		}

		public static int Hash(int _a, int _b, int _c)
		{
			int h = _a * 73856093 ^ _b * 19349663 ^ _c * 83492791;
			h = (h ^ h >> 13) * 1540483477;
			return h ^ h >> 15;
		}
	}
}
