using System;
using UnityEngine;

public class GUIWindowManager : MonoBehaviour
{
	public void Open(string _windowName, bool _modal, bool _notEscClosable, bool _c = false)
	{
		Transform window = getWindow(_windowName);
		if (window != null)
		{
			window.gameObject.SetActive(true);
			window.gameObject.SendMessage("OnOpen", null);
		}
	}

	public void Close(string _windowName)
	{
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
		return window != null && window.gameObject.activeSelf;
	}

	public bool CloseAllOpenWindows()
	{
		bool closed = false;
		foreach (string name in Enum.GetNames(typeof(EnumNGUIWindow)))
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
