/// <summary>
/// Owns the map chunk colour database for its player.
/// </summary>
public class ChunkObserver
{
	public MapChunkDatabase mapDatabase = new MapChunkDatabase();
}
