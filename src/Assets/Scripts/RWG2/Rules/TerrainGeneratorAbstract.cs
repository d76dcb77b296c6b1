/*
 * Height source base; BaseHeight here reads the static value on RWGTerrainGenerator, truncated to
 * int.
 */
using RWG2.TerrainGenerators;

namespace RWG2.Rules
{
	public abstract class TerrainGeneratorAbstract
	{
		public int BaseHeight
		{
			get { return (int)RWGTerrainGenerator.BaseHeight; }
		}

		public abstract float GetHeight(int _seed, int _x, int _z);
	}
}
