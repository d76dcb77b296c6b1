/*
 * Opens, closes and queries windows by name across two systems. An XUi window group with that name
 * takes precedence; otherwise the name is parsed as an EnumNGUIWindow and the matching NGUI window
 * object is toggled. Opening and closing an NGUI window also sends it an OnOpen or OnClose
 * message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GUIWindowManager : MonoBehaviour
{
	public void Open(string _windowName, bool _modal, bool _notEscClosable, bool _c = false)
	{
		Transform window = getWindow(_windowName);
		// When XUi reports that it handled the name, the NGUI window found above is left alone.
		if (XUi.Instance != null && XUi.Instance.Open(_windowName))
		{
			return;
		}
		if (window != null)
		{
			window.gameObject.SetActive(true);
			window.gameObject.SendMessage("OnOpen", null);
		}
	}

	public void Close(string _windowName)
	{
		if (XUi.Instance != null && XUi.Instance.Close(_windowName))
		{
			return;
		}
		if (IsWindowOpen(_windowName))
		{
			Transform window = getWindow(_windowName);
			window.gameObject.SendMessage("OnClose", null);
			window.gameObject.SetActive(false);
		}
	}

	public bool IsWindowOpen(string _windowName)
	{
		Transform window = getWindow(_windowName);
		XUiWindowGroup group;
		if (XUi.Instance != null && XUi.Instance.WindowGroups.TryGetValue(_windowName, out group))
		{
			return group.isShowing;
		}
		// Without an XUi group, a name that matches no EnumNGUIWindow, or that has no window
		// object, counts as closed.
		return window != null && window.gameObject.activeSelf;
	}

	public bool CloseAllOpenWindows()
	{
		bool closed = false;
		// A name that appears in both sets is visited twice, but the second check finds it already
		// closed.
		List<string> names = new List<string>(Enum.GetNames(typeof(EnumNGUIWindow)));
		if (XUi.Instance != null)
		{
			names.AddRange(XUi.Instance.WindowGroups.Keys);
		}
		foreach (string name in names)
		{
			if (IsWindowOpen(name))
			{
				Close(name);
				closed = true;
			}
		}
		return closed;
	}

	private Transform getWindow(string _windowName)
	{
		return Enum.TryParse(_windowName, out EnumNGUIWindow window) && NGUIWindowManager.Instance != null ? NGUIWindowManager.Instance.GetWindow(window) : null;
	}
}
