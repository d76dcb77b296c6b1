/*
 * Maps a world column to a biome id and returns a squared distance through an out parameter.
 */
namespace RWG2
{
	public interface IBiomeProvider
	{
		byte GetBiomeId(int _x, int _z, out float _distToBiomeSq);
	}
}
