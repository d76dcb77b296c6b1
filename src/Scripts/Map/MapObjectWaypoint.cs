/// <summary>
/// Map object for a waypoint: a selectable map marker keyed by its index, with icon and name taken
/// from the waypoint.
/// </summary>
public class MapObjectWaypoint : MapObject
{
	public Waypoint waypoint;

	public MapObjectWaypoint(int _index, Waypoint _waypoint) : base(EnumMapObjectType.MapMarker, _waypoint.pos.ToVector3(), _index, null, true)
	{
		waypoint = _waypoint;
	}

	public override string GetMapIcon()
	{
		return waypoint.icon;
	}

	public override string GetName()
	{
		return waypoint.name;
	}
}
