/*
 * Shows the local player's waypoints, one per child label, prefixing the selected one with "* "
 * and blanking labels past the end of the list; the selection is kept across reopens.
 */
using System.Collections.Generic;

public class XUiC_MapWaypointList : XUiController
{
	private Waypoint selected;

	public override void OnOpen()
	{
		base.OnOpen();
		UpdateWaypointsList(selected);
	}

	public void UpdateWaypointsList(Waypoint _selectThis)
	{
		selected = _selectThis;
		List<Waypoint> waypoints = GameManager.Instance.World.GetLocalPlayer().Waypoints.List;
		for (int i = 0; i < Children.Count; i++)
		{
			// Waypoints beyond the number of child labels are not shown.
			Waypoint w = i < waypoints.Count ? waypoints[i] : null;
			((XUiV_Label)Children[i].ViewComponent).Text = w == null ? string.Empty : (w == selected ? "* " : string.Empty) + w.name + " " + string.Format(A.WO.CC(62105), GameUtils.WorldPosLatToStr(w.pos.ToVector3()), GameUtils.WorldPosLongToStr(w.pos.ToVector3()));
		}
	}

	public void SelectWaypoint(Waypoint _w)
	{
		UpdateWaypointsList(_w);
	}
}
