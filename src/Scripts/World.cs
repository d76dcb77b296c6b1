/*
 * Holds the local player, which the constructor registers in the player table and adds as an
 * entity marker on the map.
 */
using UnityEngine;

public class World
{
	private const float HALF_SIZE = 4096f;

	public DictionaryList<int, EntityPlayer> Players = new DictionaryList<int, EntityPlayer>();
	public MapObjectManager objectsOnMap = new MapObjectManager();
	private readonly EntityPlayerLocal localPlayer;

	public World(EntityPlayerLocal _localPlayer)
	{
		localPlayer = _localPlayer;
		Players.dict[_localPlayer.entityId] = _localPlayer;
		objectsOnMap.Add(new MapObject(EnumMapObjectType.Entity, _localPlayer.position, _localPlayer.entityId, _localPlayer, false));
	}

	public EntityPlayerLocal GetLocalPlayer()
	{
		return localPlayer;
	}

	public bool IsRemote()
	{
		return false;
	}

	public Vector2 ClampToValidWorldPosForMap(Vector2 _pos)
	{
		// Clamps each axis into [-4096, 4096]: (5000, -10) becomes (4096, -10).
		return new Vector2(Mathf.Max(-HALF_SIZE, Mathf.Min(HALF_SIZE, _pos.x)), Mathf.Max(-HALF_SIZE, Mathf.Min(HALF_SIZE, _pos.y)));
	}

	public static int toChunkXZ(int _v)
	{
		// The arithmetic shift divides by 16, rounding down: 15 maps to chunk 0 and -1 to chunk
		// -1.
		return _v >> 4;
	}

	public static Vector3i worldToBlockPos(Vector3 _pos)
	{
		return new Vector3i(Mathf.FloorToInt(_pos.x), Mathf.FloorToInt(_pos.y), Mathf.FloorToInt(_pos.z));
	}
}
