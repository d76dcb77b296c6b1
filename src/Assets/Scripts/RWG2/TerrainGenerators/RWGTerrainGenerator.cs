/*
 * Value-noise heightmap: random corner values on a 128-unit lattice, blended with smoothstep and
 * scaled by HeightVariation around BaseHeight.
 */
using System;
using RWG2.MathUtils;
using RWG2.Rules;

namespace RWG2.TerrainGenerators
{
	public class RWGTerrainGenerator : TerrainGeneratorAbstract
	{
		/// <summary>
		/// Static and shared by every instance; RulesFromXml sets it.
		/// </summary>
		public static new float BaseHeight;

		public float HeightVariation;

		public override float GetHeight(int _seed, int _x, int _z)
		{
			// e.g. x = 192 gives lattice cell 1 with fraction 0.5, which smooth keeps at 0.5.
			float fx = _x / 128f;
			float fz = _z / 128f;
			int ix = (int)Math.Floor(fx);
			int iz = (int)Math.Floor(fz);
			float tx = smooth(fx - ix);
			float tz = smooth(fz - iz);
			float a = corner(_seed, ix, iz);
			float b = corner(_seed, ix + 1, iz);
			float c = corner(_seed, ix, iz + 1);
			float d = corner(_seed, ix + 1, iz + 1);
			a += (b - a) * tx;
			c += (d - c) * tx;
			return BaseHeight + HeightVariation * (a + (c - a) * tz);
		}

		private static float smooth(float _t)
		{
			return _t * _t * (3f - 2f * _t);
		}

		private static float corner(int _seed, int _x, int _z)
		{
			// The low 16 bits map to [-1, 1]: 0 gives -1 and 65535 gives 1.
			return (RNG.Hash(_seed, _x, _z) & 0xFFFF) / 32767.5f - 1f;
		}
	}
}
