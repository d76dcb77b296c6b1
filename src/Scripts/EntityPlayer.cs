/*
 * Holds a player's record: name, score, position, spawn points, waypoints, and the chunk observer
 * that carries its map data. Respawn copies the player's current position onto the player's entity
 * map objects in the world.
 */
using System.Collections.Generic;
using UnityEngine;

public class EntityPlayer
{
	public int entityId;
	public string EntityName;
	public int Score;
	public Vector3 position;
	public Vector3i markerPosition;
	public long selectedSpawnPointKey = -1L;
	public List<Vector3i> SpawnPoints = new List<Vector3i>();
	public WaypointCollection Waypoints = new WaypointCollection();
	public ChunkObserver ChunkObserver = new ChunkObserver();

	public Vector3 GetPosition()
	{
		return position;
	}

	public void SetPosition(Vector3 _pos)
	{
		position = _pos;
	}

	public void Respawn(RespawnType _type)
	{
		// Objects are matched by reference, so every entity map object whose entity is this player
		// is moved.
		foreach (MapObject o in GameManager.Instance.World.objectsOnMap.GetList(EnumMapObjectType.Entity))
		{
			if (o.entity == this)
			{
				o.position = position;
			}
		}
	}
}
