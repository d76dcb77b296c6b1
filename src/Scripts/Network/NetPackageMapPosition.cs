/// <summary>
/// Package carrying an entity id and a 2D map position.
/// </summary>
public class NetPackageMapPosition : NetPackage
{
	public int entityId;
	public Vector2i pos;

	public NetPackageMapPosition(int _entityId, Vector2i _pos)
	{
		entityId = _entityId;
		pos = _pos;
	}
}
