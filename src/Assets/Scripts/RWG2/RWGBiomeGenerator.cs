/*
 * Assigns biomes from a jittered grid of sites, one per square of half a cell; each point takes
 * the biome of the nearest site among the 3×3 squares around its own. Construction also creates
 * the RWGCore singleton and registers itself as its biome provider.
 */
using System;
using System.Linq;
using RWG2.MathUtils;
using RWG2.Rules;

namespace RWG2
{
	public class RWGBiomeGenerator : IBiomeProvider
	{
		private readonly int seed;

		private readonly int spacing;

		private readonly byte[] ids;

		public RWGBiomeGenerator(int _seed, RWGPrefabDecorator _decorator, bool _withCaves)
		{
			seed = _seed;
			// spacing / 2 is a divisor below, so CellSize must be at least 4.
			spacing = RWGRules.Instance.CellSize / 2;
			ids = RWGRules.Instance.BiomeDefinitions.Keys.ToArray();
			RWGCore.Instance = new RWGCore(_seed, _decorator, _withCaves);
			RWGCore.Instance.biomeProvider = this;
		}

		public byte GetBiomeId(int _x, int _z, out float _distToBiomeSq)
		{
			int cx = (int)Math.Floor((float)_x / spacing);
			int cz = (int)Math.Floor((float)_z / spacing);
			byte id = 0;
			_distToBiomeSq = float.MaxValue;
			for (int i = cx - 1; i <= cx + 1; i++)
			{
				for (int j = cz - 1; j <= cz + 1; j++)
				{
					int h = RNG.Hash(seed, i, j);
					// The site sits in the middle half of its square: spacing / 4 plus the hash's
					// low 16 bits modulo spacing / 2; e.g. spacing 256 places it 64 to 191 units
					// in.
					float dx = i * spacing + spacing / 4 + (h & 0xFFFF) % (spacing / 2) - _x;
					float dz = j * spacing + spacing / 4 + (h >> 16 & 0xFFFF) % (spacing / 2) - _z;
					if (dx * dx + dz * dz < _distToBiomeSq)
					{
						_distToBiomeSq = dx * dx + dz * dz;
						// The id comes from a second hash with swapped arguments, masked to be
						// non-negative, indexing the configured ids.
						id = ids[(RNG.Hash(j, i, seed) & 0x7FFFFFFF) % ids.Length];
					}
				}
			}
			return id;
		}
	}
}
