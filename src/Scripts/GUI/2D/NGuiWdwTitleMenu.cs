using UnityEngine;

/// <summary>
/// Keeps one window choice in a static field shared by every instance.
/// </summary>
public class NGuiWdwTitleMenu : MonoBehaviour
{
	public static EnumNGUIWindow ReturnToWindow = EnumNGUIWindow.OptionsSelect;
}
