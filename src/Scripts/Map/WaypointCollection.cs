using System.Collections.Generic;

public class WaypointCollection
{
	public List<Waypoint> List = new List<Waypoint>();
}
