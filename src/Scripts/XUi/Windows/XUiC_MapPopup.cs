/// <summary>
/// Routes every child's press to one handler. "setMarker" sets a waypoint and leaves the popup
/// open. Any other id hides the popup: "newWaypoint" opens one window, and any remaining id is
/// chosen as a waypoint entry before another window opens.
/// </summary>
public class XUiC_MapPopup : XUiController
{
	public override void Init()
	{
		base.Init();
		Children.ForEach(c => c.OnPress += onPress);
	}

	private void onPress(XUiController _sender, OnPressEventArgs _e)
	{
		XUiC_MapArea map = (XUiC_MapArea)XUi.Instance.GetWindow(A.WO.CC(236056)).Controller;
		string id = _sender.ViewComponent.id;
		if (id == "setMarker")
		{
			map.OnSetWaypoint();
			return;
		}
		ViewComponent.IsVisible = false;
		if (id == "newWaypoint")
		{
			XUi.Instance.GetWindow(A.WO.CC(235801)).IsVisible = true;
			return;
		}
		map.OnWaypointEntryChosen(id);
		XUi.Instance.GetWindow(A.WO.CC(235974)).IsVisible = true;
	}
}
