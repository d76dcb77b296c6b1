/// <summary>
/// Connects the window group's text input so that submitting a name creates a waypoint through the
/// map area controller, at the last right-clicked map position; text changes do nothing.
/// </summary>
public class XUiC_MapEnterWaypoint : XUiController
{
	private XUiC_TextInput textInput;

	public override void Init()
	{
		base.Init();
		textInput = (XUiC_TextInput)windowGroup.Controller.GetChildById(A.WO.CC(232085));
		if (textInput != null)
		{
			textInput.Text = string.Empty;
			textInput.OnChangeHandler += onWaypointChange;
			textInput.OnSubmitHandler += onWaypointSubmit;
		}
	}

	private void onWaypointSubmit(XUiController _sender, string _name)
	{
		((XUiC_MapArea)XUi.Instance.GetWindow(A.WO.CC(236056)).Controller).OnWaypointCreated(_name);
	}

	private void onWaypointChange(XUiController _sender, string _name)
	{
	}
}
