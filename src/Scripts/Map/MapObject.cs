/*
 * Something drawn on the map. Its type decides the icon name, layer, blinking and scale;
 * selectable objects are tinted yellow, and only player entities get a name label. Subclasses may
 * override the icon and the name.
 */
using UnityEngine;

public class MapObject
{
	public EnumMapObjectType type;
	public Vector3 position;
	public long key;
	public object entity;
	public bool selectable;

	public MapObject(EnumMapObjectType _type, Vector3 _position, long _key, object _entity, bool _selectable)
	{
		type = _type;
		position = _position;
		key = _key;
		entity = _entity;
		selectable = _selectable;
	}

	public bool IsMapIconEnabled()
	{
		return !string.IsNullOrEmpty(GetMapIcon());
	}

	public virtual string GetMapIcon()
	{
		// For example, type Quest gives "ui_game_symbol_quest".
		return "ui_game_symbol_" + type.ToString().ToLowerInvariant();
	}

	public int GetLayerForMapIcon()
	{
		// Lower enum values draw on higher layers; a type with value 2 gets layer 8.
		return 10 - (int)type;
	}

	public bool IsMapIconBlinking()
	{
		return type == EnumMapObjectType.Quest || type == EnumMapObjectType.SupplyDrop;
	}

	public bool IsShowName()
	{
		return !string.IsNullOrEmpty(GetName());
	}

	public virtual string GetName()
	{
		return entity is EntityPlayer ? ((EntityPlayer)entity).EntityName : null;
	}

	public Color GetMapIconColor()
	{
		return selectable ? Color.yellow : Color.white;
	}

	public Vector3 GetMapIconScale()
	{
		return type == EnumMapObjectType.Entity ? new Vector3(1f, 1f, 1f) : new Vector3(0.75f, 0.75f, 1f);
	}

	public Vector3 GetRotation()
	{
		return Vector3.zero;
	}

	public Vector3 GetPosition()
	{
		return position;
	}

	public bool IsCenterOnLeftBottomCorner()
	{
		return false;
	}
}
