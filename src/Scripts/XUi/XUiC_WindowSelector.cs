/// <summary>
/// Opens the window selector and then the named window through the window manager.
/// </summary>
public static class XUiC_WindowSelector
{
	public static bool OverrideClose;

	public static void OpenSelectorAndWindow(string _windowName)
	{
		GameManager.Instance.windowManager.Open("windowSelector", false, false);
		GameManager.Instance.windowManager.Open(_windowName, false, false);
	}
}
