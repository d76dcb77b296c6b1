/// <summary>
/// Position, icon name and label for one map waypoint.
/// </summary>
public class Waypoint
{
	public Vector3i pos;
	public string icon;
	public string name;
}
