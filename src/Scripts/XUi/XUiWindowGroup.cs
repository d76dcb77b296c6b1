/*
 * Open and Close do nothing when the group is already in that state. Opening shows the root before
 * OnOpen and may also open the backpack group; closing runs OnClose before hiding.
 */
using UnityEngine;

public class XUiWindowGroup
{
	public string name;
	public XUiController Controller;
	public bool isShowing;

	public void Open()
	{
		if (isShowing)
		{
			return;
		}
		isShowing = true;
		Controller.ViewComponent.IsVisible = true;
		Controller.OnOpen();
		if (Controller.OpenBackpackOnOpen())
		{
			XUi.Instance.Open("backpack");
		}
	}

	public void Close()
	{
		if (!isShowing)
		{
			return;
		}
		isShowing = false;
		Controller.OnClose();
		Controller.ViewComponent.IsVisible = false;
	}
}
