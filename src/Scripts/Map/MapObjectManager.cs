/*
 * Groups map objects by type. GetList returns a fresh empty list for a type that was never added,
 * so adding to that list registers nothing.
 */
using System.Collections.Generic;

public class MapObjectManager
{
	private readonly Dictionary<EnumMapObjectType, List<MapObject>> lists = new Dictionary<EnumMapObjectType, List<MapObject>>();

	public List<MapObject> GetList(EnumMapObjectType _type)
	{
		List<MapObject> list;
		return lists.TryGetValue(_type, out list) ? list : new List<MapObject>();
	}

	public void Add(MapObject _o)
	{
		if (!lists.ContainsKey(_o.type))
		{
			lists[_o.type] = new List<MapObject>();
		}
		lists[_o.type].Add(_o);
	}
}
