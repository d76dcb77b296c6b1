/// <summary>
/// Packs z into the high 32 bits and x, read as unsigned, into the low 32 bits of one key.
/// </summary>
public static class WorldChunkCache
{
	public static long MakeChunkKey(int _x, int _z)
	{
		return (long)_z << 32 | (uint)_x;
	}
}
